/*
 * Gathers many related entity sets into one Entity Framework Core context, so callers query and
 * save all of them through a single unit of work. An instance gets its settings from injected
 * options and tracks changes across every set until SaveChanges is called. EF Core does not allow
 * one context instance to be used by several threads at once, so each unit of work should create
 * or resolve its own instance.
 */
using Microsoft.EntityFrameworkCore;
using SOLNOZO.Timetable.EFModels.Global.Entity;

namespace SOLNOZO.Timetable.EFModels.Global;

public partial class GlobalDbContext : DbContext
{
    /// <summary>
    /// The typed options carry the database provider and connection settings. The generic parameter
    /// ties them to this context type, so dependency injection resolves the right options when
    /// several contexts are registered. Passing them to the base constructor is what configures the
    /// context.
    /// </summary>
    public GlobalDbContext(DbContextOptions<GlobalDbContext> options)
        : base(options)
    {
    }

    /// <summary>
    /// Because these properties are virtual, a subclass can override them, which lets tests
    /// substitute fake sets. EF Core assigns each settable DbSet property when the context is
    /// constructed, so none of them is null afterwards even though no initializer is written.
    /// </summary>
    public virtual DbSet<Agency> Agency { get; set; }
    
    public virtual DbSet<AgencyType> AgencyType { get; set; }

    public virtual DbSet<Beacon> Beacon { get; set; }

    public virtual DbSet<BeaconDefault> BeaconDefault { get; set; }

    public virtual DbSet<BeaconHistory> BeaconHistory { get; set; }

    public virtual DbSet<CityTransport> CityTransport { get; set; }

    public virtual DbSet<CommonProperty> CommonProperty { get; set; }

    public virtual DbSet<EngineType> EngineType { get; set; }

    /// <summary>
    /// By EF Core convention, an entity with no explicit table mapping takes its table name from
    /// its DbSet property. Renaming a property here can therefore change the table EF Core expects.
    /// </summary>
    public virtual DbSet<Line> Line { get; set; }

    public virtual DbSet<LineDirection> LineDirection { get; set; }
    
    public virtual DbSet<LineStop> LineStop { get; set; }

    public virtual DbSet<LineType> LineType { get; set; }

    public virtual DbSet<Municipality> Municipality { get; set; }

    public virtual DbSet<Network> Network { get; set; }

    public virtual DbSet<Parameter> Parameter { get; set; }

    public virtual DbSet<PaymentType> PaymentType { get; set; }

    public virtual DbSet<Platform> Platform { get; set; }

    public virtual DbSet<PlatformRegister> PlatformRegister { get; set; }

    public virtual DbSet<PlatformZone> PlatformZone { get; set; }

    public virtual DbSet<Poi> Poi { get; set; }

    public virtual DbSet<PoiPrice> PoiPrice { get; set; }

    public virtual DbSet<PoiType> PoiType { get; set; }

    public virtual DbSet<PriceList> PriceList { get; set; }

    public virtual DbSet<PriceListType> PriceListType { get; set; }

    public virtual DbSet<PriceTable> PriceTable { get; set; }

    public virtual DbSet<Product> Product { get; set; }

    public virtual DbSet<SignRegister> SignRegister { get; set; }

    public virtual DbSet<SpecialPrice> SpecialPrice { get; set; }

    public virtual DbSet<Stop> Stop { get; set; }

    public virtual DbSet<StopGroup> StopGroup { get; set; }

    public virtual DbSet<StopRegister> StopRegister { get; set; }

    public virtual DbSet<StopShape> StopShape { get; set; }

    public virtual DbSet<StopShapePoint> StopShapePoint { get; set; }

    public virtual DbSet<StopType> StopType { get; set; }

    public virtual DbSet<SubZone> SubZone { get; set; }

    public virtual DbSet<Tariff> Tariff { get; set; }

    public virtual DbSet<TariffArea> TariffArea { get; set; }

    public virtual DbSet<TariffAreaPrice> TariffAreaPrice { get; set; }

    public virtual DbSet<TariffData> TariffData { get; set; }

    public virtual DbSet<TariffGroup> TariffGroup { get; set; }

    public virtual DbSet<TariffLanguage> TariffLanguage { get; set; }

    public virtual DbSet<TariffProperty> TariffProperty { get; set; }

    public virtual DbSet<TariffType> TariffType { get; set; }

    public virtual DbSet<TariffValidity> TariffValidity { get; set; }

    public virtual DbSet<TimeTableData> TimeTableData { get; set; }

    public virtual DbSet<Transfer> Transfer { get; set; }

    public virtual DbSet<TransportPoint> TransportPoint { get; set; }

    public virtual DbSet<TransportPointType> TransportPointType { get; set; }

    public virtual DbSet<TransportType> TransportType { get; set; }

    public virtual DbSet<Trip> Trip { get; set; }

    public virtual DbSet<TripSign> TripSign { get; set; }

    public virtual DbSet<TripStop> TripStop { get; set; }

    public virtual DbSet<TripStopSign> TripStopSign { get; set; }

    public virtual DbSet<TripValidity> TripValidity { get; set; }

    public virtual DbSet<UrbanMobilityState> UrbanMobilityState { get; set; }

    public virtual DbSet<UserParameter> UserParameter { get; set; }

    public virtual DbSet<ValidityTime> ValidityTime { get; set; }

    public virtual DbSet<Vehicle> Vehicle { get; set; }

    public virtual DbSet<Zone> Zone { get; set; }

    public virtual DbSet<ZoneRoute> ZoneRoute { get; set; }

    public virtual DbSet<ZoneRouteZone> ZoneRouteZone { get; set; }

    public virtual DbSet<ZoneUnitCount> ZoneUnitCount { get; set; }

    /// <summary>
    /// tpl_Stop and tpl_TripStop are exposed exactly like the other sets, so queries and
    /// SaveChanges handle them the same way unless the model configuration marks them otherwise.
    /// </summary>
    public virtual DbSet<tpl_Stop> tpl_Stop { get; set; }

    public virtual DbSet<tpl_TripStop> tpl_TripStop { get; set; }

    /// <summary>
    /// The view_ sets go through the same LINQ query pipeline as the sets above. Whether their rows
    /// can be saved back depends on how each entity is configured; EF Core never saves keyless
    /// entities.
    /// </summary>
    public virtual DbSet<view_Line> view_Line { get; set; }

    public virtual DbSet<view_Platform> view_Platform { get; set; }

    public virtual DbSet<view_Poi> view_Poi { get; set; }

    public virtual DbSet<view_Stop> view_Stop { get; set; }

    public virtual DbSet<view_StopPlatform> view_StopPlatform { get; set; }
}
