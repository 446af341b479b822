/*
 * Maps timetable, stop, tariff, zone, beacon and point-of-interest tables, plus five database
 * views, onto Entity Framework Core entity types for SQL Server. The constructor takes every
 * provider setting from options. The DbSet properties expose each mapped set for LINQ queries and
 * change tracking. OnModelCreating then adds the database details that conventions can't infer:
 * constraint names, server-side defaults, a computed geography column, clustered and filtered
 * indexes, delete behaviour and two join tables. EF builds this model once per context type and
 * caches it, so the configuration must keep matching the existing schema or the migrations that
 * change it.
 */
using System;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using NetTopologySuite.Geometries;
namespace SOLNOZO.Timetable.EFModels.Global
{
/// <summary>
/// An instance holds a change tracker for one unit of work. It is not safe to use from several
/// threads at once and should be disposed after use. The two join tables configured below have no
/// DbSet; they are reached only through the StopGroup/Stop and Zone/TimeTableData collection
/// navigations.
/// </summary>
public class GlobalContext : DbContext
{
    /// <summary>
    /// The options supply the database provider, the connection and any provider plugins. The class
    /// overrides no OnConfiguring, so a context built from options without a provider fails on
    /// first use. Typing the options as DbContextOptions&lt;GlobalContext&gt; keeps them apart from
    /// options built for other context types registered in the same container.
    /// </summary>
    public GlobalContext(DbContextOptions<GlobalContext> options)
    : base(options)
    {
    }

    /// <summary>
    /// DbContext's base constructor finds these public DbSet properties and assigns a set to each,
    /// so null! only silences nullable-reference warnings. Because they are virtual, test doubles
    /// can override them. By EF convention a table takes the name of its DbSet property unless the
    /// entity type sets another name, so renaming one of these properties can change the table it
    /// targets.
    /// </summary>
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.Agency> Agency { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.AgencyType> AgencyType { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.Beacon> Beacon { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.BeaconDefault> BeaconDefault { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.BeaconHistory> BeaconHistory { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.Beacon_Ins> Beacon_Ins { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.CityTransport> CityTransport { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.CityTransportAgency> CityTransportAgency { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.CommonProperty> CommonProperty { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.EmissionFactor> EmissionFactor { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.EngineType> EngineType { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.GuaranteedConnection> GuaranteedConnection { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.ImportHistory> ImportHistory { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.Line> Line { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.LineDirection> LineDirection { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.LineNetwork> LineNetwork { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.LineProperty> LineProperty { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.LineStop> LineStop { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.LineType> LineType { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.Municipality> Municipality { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.Network> Network { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.PaymentType> PaymentType { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.Platform> Platform { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.PlatformRegister> PlatformRegister { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.PlatformZone> PlatformZone { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.Poi> Poi { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.PoiPrice> PoiPrice { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.PoiType> PoiType { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.PriceList> PriceList { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.PriceListType> PriceListType { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.PriceTable> PriceTable { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.Product> Product { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.Service> Service { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.ServiceConfiguration> ServiceConfiguration { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.SignRegister> SignRegister { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.SpecialPrice> SpecialPrice { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.Stop> Stop { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.StopGroup> StopGroup { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.StopRegister> StopRegister { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.StopShape> StopShape { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.StopShapePoint> StopShapePoint { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.StopTripCount> StopTripCount { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.StopType> StopType { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.SubZone> SubZone { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.Tariff> Tariff { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.TariffArea> TariffArea { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.TariffAreaPrice> TariffAreaPrice { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.TariffData> TariffData { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.TariffGroup> TariffGroup { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.TariffLanguage> TariffLanguage { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.TariffProperty> TariffProperty { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.TariffType> TariffType { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.TariffValidity> TariffValidity { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.TimeTableData> TimeTableData { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.Transfer> Transfer { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.TransportPoint> TransportPoint { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.TransportPointType> TransportPointType { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.TransportType> TransportType { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.Trip> Trip { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.TripCalendar> TripCalendar { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.TripCalendarValidity> TripCalendarValidity { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.TripSign> TripSign { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.TripStop> TripStop { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.TripStopSign> TripStopSign { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.TripValidity> TripValidity { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.UrbanMobilityState> UrbanMobilityState { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.ValidityTime> ValidityTime { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.Vehicle> Vehicle { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.Zone> Zone { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.ZoneRoute> ZoneRoute { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.ZoneRouteZone> ZoneRouteZone { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.ZoneUnitCount> ZoneUnitCount { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.ZsrReImportRequest> ZsrReImportRequest { get; set; } = null!;
    /// <summary>
    /// _1tempZony and the tpl_Stop set below have no block in OnModelCreating, so their keys,
    /// columns and relationships come only from EF conventions and from any attributes on their
    /// entity types.
    /// </summary>
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity._1tempZony> _1tempZony { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.tpl_Stop> tpl_Stop { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.tpl_TripStop> tpl_TripStop { get; set; } = null!;
    /// <summary>
    /// The view_ sets are bound to database views at the end of OnModelCreating. Queries on them
    /// read those views, and migrations create no tables for them.
    /// </summary>
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.view_Line> view_Line { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.view_Platform> view_Platform { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.view_Poi> view_Poi { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.view_Stop> view_Stop { get; set; } = null!;
    public virtual DbSet<SOLNOZO.Timetable.EFModels.Global.Entity.view_StopPlatform> view_StopPlatform { get; set; } = null!;

    /// <summary>
    /// EF calls this once per context type while building the model, then caches the result for
    /// every later instance, so nothing here may depend on per-instance state. Each entity block
    /// layers explicit database facts over what conventions and attributes already give.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // Sets the default collation that migrations apply when they create the database. Columns
        // without their own collation inherit it. With a CI_AS collation, equality, ORDER BY and
        // unique indexes such as the ExternalKey indexes on TransportPoint compare text
        // case-insensitively but accent-sensitively: differently cased strings count as equal,
        // while accented and plain letters stay distinct.
        modelBuilder.UseCollation("Slovak_100_CI_AS");

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.Agency>(entity =>
        {
            // When EF sends no key, newid() lets SQL Server fill it, and EF reads the generated
            // value back during SaveChanges. The second argument names the default constraint, so
            // migrations find and drop it by that exact name instead of a server-generated one.
            entity.Property(e => e.AgencyId).HasDefaultValueSql("(newid())", "DF__Agency__Id__76818E95");

            // ClientSetNull creates the database foreign key with no cascading action. When an
            // AgencyType is deleted through this context, EF nulls the foreign key on the Agency
            // rows it is tracking; if that key is not nullable, SaveChanges fails instead. Agency
            // rows that were not loaded stay untouched, so the database refuses the delete while
            // any of them still points at the type.
            entity.HasOne(d => d.TypeNavigation)
                .WithMany(p => p.Agency)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Agency_AgencyType");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.AgencyType>(entity =>
        {
            // ValueGeneratedNever makes the caller supply AgencyTypeId: EF writes whatever the
            // property holds and never asks the database for a value. A second row with the same
            // key fails with a tracking error inside one context, or with a primary-key violation
            // at SaveChanges.
            entity.Property(e => e.AgencyTypeId).ValueGeneratedNever();
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.Beacon>(entity =>
        {
            // As with AgencyType, Beacon keys come from the caller; the Agency link below uses
            // ClientSetNull, so an Agency with beacons can't be deleted until those beacons are
            // moved or removed.
            entity.Property(e => e.BeaconId).ValueGeneratedNever();

            entity.HasOne(d => d.Agency)
                .WithMany(p => p.Beacon)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Beacon_Agency");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.BeaconDefault>(entity =>
        {
            // This default has no constraint name, so when migrations create it SQL Server assigns
            // one of its own, unlike the named defaults on Agency and Line.
            entity.Property(e => e.BeaconDefaultId).HasDefaultValueSql("(newid())");

            entity.HasOne(d => d.Agency)
                .WithMany(p => p.BeaconDefault)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_BeaconDefault_Agency");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.BeaconHistory>(entity =>
        {
            entity.Property(e => e.BeaconHistoryId).HasDefaultValueSql("(newid())");

            // Beacon history rows block deletion of their Beacon, because ClientSetNull adds no
            // cascade; history must be removed or reassigned before the beacon row can go.
            entity.HasOne(d => d.Beacon)
                .WithMany(p => p.BeaconHistory)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_BeaconHistory_Beacon");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.Beacon_Ins>(entity =>
        {
            // Beacon_Ins uses the key name BeaconId, but it is a separate entity whose key the
            // caller supplies, and this block configures no relationship for it.
            entity.Property(e => e.BeaconId).ValueGeneratedNever();
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.CityTransport>(entity =>
        {
            // The primary key keeps a database name that differs from EF's default
            // PK_CityTransport; migrations rely on this name to alter or drop the key.
            entity.HasKey(e => e.CityTransportId)
                .HasName("PK_City");

            entity.Property(e => e.CityTransportId).ValueGeneratedNever();

            // No OnDelete is given, so EF's default applies and depends on the foreign key's
            // nullability. An optional relationship gets ClientSetNull and a required one gets
            // Cascade, in which case deleting a Municipality would also delete its CityTransport
            // rows.
            entity.HasOne(d => d.Municipality)
                .WithMany(p => p.CityTransport)
                .HasConstraintName("FK_CityTransport_Municipality");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.CityTransportAgency>(entity =>
        {
            // The composite key makes AgencyNumber unique only within one CityTransport: pairs (A,
            // 5) and (B, 5) may coexist, but a second (A, 5) is a key violation. Because
            // CityTransportId is the first column, lookups by it alone can seek the key; lookups
            // by AgencyNumber alone cannot.
            entity.HasKey(e => new { e.CityTransportId, e.AgencyNumber })
                .HasName("PK_CityTransporAgency");

            entity.HasOne(d => d.CityTransport)
                .WithMany(p => p.CityTransportAgency)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_CityTransportAgency_CityTransport");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.CommonProperty>(entity =>
        {
            // An explicit key name must equal the existing constraint's name; if it is changed,
            // the next generated migration drops and recreates the primary key.
            entity.HasKey(e => e.CommonPropertyId)
                .HasName("PK__CommonPr__99681FEA923B1106");

            entity.Property(e => e.CommonPropertyId).ValueGeneratedNever();

            // TariffData owns CommonProperty rows through a non-cascading key, so they must be
            // removed before their TariffData can be deleted.
            entity.HasOne(d => d.TariffData)
                .WithMany(p => p.CommonProperty)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__CommonPro__Tarif__62CF9BA3");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.EmissionFactor>(entity =>
        {
            entity.Property(e => e.EmissionFactorId).ValueGeneratedNever();
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.EngineType>(entity =>
        {
            entity.Property(e => e.EngineTypeId).ValueGeneratedNever();
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.GuaranteedConnection>(entity =>
        {
            entity.Property(e => e.GuaranteedConnectionID).ValueGeneratedNever();

            // Each stop navigation names its own inverse collection, so EF maps two distinct
            // relationships with separate foreign keys. Swapping the two WithMany lambdas would
            // silently exchange which collection lists the inbound and which the outbound
            // connections.
            entity.HasOne(d => d.StopIdInboundNavigation)
                .WithMany(p => p.GuaranteedConnectionStopIdInboundNavigation)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_GuaranteedConnection_StopInbound");

            entity.HasOne(d => d.StopIdOutboundNavigation)
                .WithMany(p => p.GuaranteedConnectionStopIdOutboundNavigation)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_GuaranteedConnection_StopOutbound");

            // Connections also depend on a TimeTableData without cascade, so deleting a timetable
            // dataset needs its guaranteed connections handled first.
            entity.HasOne(d => d.TimeTableData)
                .WithMany(p => p.GuaranteedConnection)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_GuaranteedConnection_TimeTableData");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.ImportHistory>(entity =>
        {
            entity.Property(e => e.Id).HasDefaultValueSql("(newid())");

            // With no OnDelete, this link's delete behaviour follows the nullability of the Agency
            // foreign key, as described for CityTransport.
            entity.HasOne(d => d.Agency)
                .WithMany(p => p.ImportHistory)
                .HasConstraintName("FK_ImportHistory_Agency");
        });

        // A Line depends on LineType, TimeTableData and TransportType through ClientSetNull links,
        // while its Network link uses EF's default. Tracked lines of a deleted TimeTableData get a
        // null key, which fails at SaveChanges if that key is required; untracked lines make the
        // database refuse the delete.
        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.Line>(entity =>
        {
            entity.Property(e => e.LineId).HasDefaultValueSql("(newid())", "DF__Line__LineId__1C722D53");

            entity.HasOne(d => d.LineType)
                .WithMany(p => p.Line)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Line_LineType");

            entity.HasOne(d => d.Network)
                .WithMany(p => p.Line)
                .HasConstraintName("FK_Line_Network");

            entity.HasOne(d => d.TimeTableData)
                .WithMany(p => p.Line)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Line_TimeTableData");

            entity.HasOne(d => d.TransportType)
                .WithMany(p => p.Line)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Line_TransportType");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.LineDirection>(entity =>
        {
            entity.Property(e => e.LineDirectionId).HasDefaultValueSql("(newid())");

            // LineDirection uses EF's default delete behaviour toward Line, while Trip, LineStop
            // and LineNetwork below each point at a LineDirection with ClientSetNull.
            entity.HasOne(d => d.Line)
                .WithMany(p => p.LineDirection)
                .HasConstraintName("FK_LineDirection_Line");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.LineNetwork>(entity =>
        {
            // The primary key stays nonclustered so the table can be clustered on the index below.
            // With newid() keys, clustering on the key would order rows by random values; this
            // layout stores each LineDirectionId's rows together.
            entity.HasKey(e => e.LineNetworkId)
                .IsClustered(false);

            // The clustered index is not unique, so the same (LineDirectionId, NetworkId) pair can
            // occur in several rows; nothing in this mapping rejects a duplicate link.
            entity.HasIndex(e => new { e.LineDirectionId, e.NetworkId }, "IX_LineNetwork_LineDirectionId_NetworkId")
                .IsClustered();

            entity.Property(e => e.LineNetworkId).HasDefaultValueSql("(newid())");

            entity.HasOne(d => d.LineDirection)
                .WithMany(p => p.LineNetwork)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_LineNetwork_Line");

            entity.HasOne(d => d.Network)
                .WithMany(p => p.LineNetwork)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_LineNetwork_Network");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.LineProperty>(entity =>
        {
            entity.HasOne(d => d.Line)
                .WithMany(p => p.LineProperty)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_LineProperty_Line");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.LineStop>(entity =>
        {
            entity.Property(e => e.LineStopId).HasDefaultValueSql("(newid())", "DF__LineStop__LineSt__25077354");

            // A LineStop ties a LineDirection to a Stop; neither principal can be deleted while
            // LineStop rows reference it, because both links use ClientSetNull.
            entity.HasOne(d => d.LineDirection)
                .WithMany(p => p.LineStop)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_LineStop_LineDirection");

            entity.HasOne(d => d.Stop)
                .WithMany(p => p.LineStop)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_LineStop_Stop");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.LineType>(entity =>
        {
            // Only the primary key's name is configured. Value generation for LineTypeId is left
            // to EF's convention for its CLR type instead of being fixed with ValueGeneratedNever
            // as on AgencyType.
            entity.HasKey(e => e.LineTypeId)
                .HasName("PK__LineType__FEB107F86BC805C5");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.Municipality>(entity =>
        {
            entity.Property(e => e.MunicipalityId).ValueGeneratedNever();
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.Network>(entity =>
        {
            entity.Property(e => e.NetworkId).ValueGeneratedNever();
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.PaymentType>(entity =>
        {
            entity.Property(e => e.PaymentTypeId).ValueGeneratedNever();
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.Platform>(entity =>
        {
            // Platform keys come from newid() when none is sent. A Platform cannot outlive the
            // removal of its TransportPoint, because the link uses ClientSetNull.
            entity.Property(e => e.PlatformId).HasDefaultValueSql("(newid())", "DF_Platform_PlatformId");

            entity.HasOne(d => d.TransportPoint)
                .WithMany(p => p.Platform)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Platform_TransportPoint");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.PlatformRegister>(entity =>
        {
            entity.Property(e => e.PlatfomRegisterID).HasDefaultValueSql("(newid())", "DF_PlatformRegister_PlatfomRegisterID");

            entity.HasOne(d => d.StopRegister)
                .WithMany(p => p.PlatformRegister)
                .HasConstraintName("FK_PlatformRegister_StopRegister");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.PlatformZone>(entity =>
        {
            entity.HasKey(e => e.PlatformZoneId)
                .IsClustered(false);

            // This uses the same layout as LineNetwork, but the clustered index is also unique: a
            // platform can be placed in a given zone only once. A second (PlatformId, ZoneId) pair
            // fails at SaveChanges with a unique-index violation.
            entity.HasIndex(e => new { e.PlatformId, e.ZoneId }, "IX_PlatformZone")
                .IsClustered()
                .IsUnique();

            entity.Property(e => e.PlatformZoneId).HasDefaultValueSql("(newid())");

            entity.HasOne(d => d.Platform)
                .WithMany(p => p.PlatformZone)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_PlatformZone_Platform");

            entity.HasOne(d => d.Zone)
                .WithMany(p => p.PlatformZone)
                .HasConstraintName("FK_PlatformZone_Zone");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.Poi>(entity =>
        {
            entity.Property(e => e.PoiId).HasDefaultValueSql("(newid())", "DF_Poi_Id");

            // Poi depends on both PoiType and TransportPoint without cascade, so neither can be
            // deleted while points of interest still reference it.
            entity.HasOne(d => d.PoiType)
                .WithMany(p => p.Poi)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Poi_PoiType");

            entity.HasOne(d => d.TransportPoint)
                .WithMany(p => p.Poi)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Poi_TransportPoint");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.PoiPrice>(entity =>
        {
            entity.HasOne(d => d.Poi)
                .WithMany(p => p.PoiPrice)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_PoiPrice_Poi");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.PoiType>(entity =>
        {
            // When Enabled holds its CLR default at insert, EF leaves the column out of the INSERT
            // and the database stores true. Only a value different from that default reaches the
            // database on the first save.
            entity.Property(e => e.Enabled).HasDefaultValue(true, "DF_PoiType_Enabled");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.PriceList>(entity =>
        {
            entity.HasKey(e => e.PriceListId)
                .HasName("PK__PriceLis__1E30F3AC2C2673FD");

            entity.Property(e => e.PriceListId).ValueGeneratedNever();

            // A PriceList hangs off both CityTransport and TariffData with ClientSetNull, so
            // deleting either principal is refused while its price lists remain.
            entity.HasOne(d => d.CityTransport)
                .WithMany(p => p.PriceList)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__PriceList__CityT__246854D6");

            entity.HasOne(d => d.TariffData)
                .WithMany(p => p.PriceList)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__PriceList__Tarif__46335CF5");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.PriceListType>(entity =>
        {
            entity.Property(e => e.PriceListTypeId).ValueGeneratedNever();
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.PriceTable>(entity =>
        {
            entity.HasKey(e => e.PriceTableId)
                .HasName("PK__PriceTab__97BBDA4C41A96368");

            entity.Property(e => e.PriceTableId).ValueGeneratedNever();

            entity.HasOne(d => d.TariffValidity)
                .WithMany(p => p.PriceTable)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__PriceTabl__Tarif__5669C4BE");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.Product>(entity =>
        {
            entity.HasKey(e => e.ProductId)
                .HasName("PK__Product__B40CC6CD38192E2B");

            entity.Property(e => e.ProductId).ValueGeneratedNever();

            // CityTransport and TariffGroup use EF's default delete behaviour, which cascades into
            // Product rows if their foreign keys are required. TariffType and TariffValidity use
            // ClientSetNull and never cascade.
            entity.HasOne(d => d.CityTransport)
                .WithMany(p => p.Product)
                .HasConstraintName("FK__Product__CityTra__255C790F");

            entity.HasOne(d => d.TariffGroup)
                .WithMany(p => p.Product)
                .HasConstraintName("FK__Product__TariffG__66A02C87");

            entity.HasOne(d => d.TariffType)
                .WithMany(p => p.Product)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__Product__TariffT__4F1DA8B1");

            entity.HasOne(d => d.TariffValidity)
                .WithMany(p => p.Product)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__Product__TariffV__65AC084E");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.Service>(entity =>
        {
            entity.Property(e => e.ServiceId).ValueGeneratedNever();
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.ServiceConfiguration>(entity =>
        {
            entity.Property(e => e.ServiceConfigurationId).ValueGeneratedNever();

            entity.HasOne(d => d.Service)
                .WithMany(p => p.ServiceConfiguration)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ServiceConfiguration_ServiceName");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.SignRegister>(entity =>
        {
            entity.Property(e => e.SignRegisterId).ValueGeneratedNever();
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.SpecialPrice>(entity =>
        {
            entity.HasKey(e => e.SpecialPriceId)
                .HasName("PK__SpecialP__353E449E7AF8E087");

            entity.Property(e => e.SpecialPriceId).ValueGeneratedNever();

            // SpecialPrice depends on five principals, all with ClientSetNull, so PriceList, the
            // StopFrom and StopTo principals, TariffArea and Tariff can't be deleted while a
            // special price references them. StopFrom and StopTo keep separate inverse
            // collections, so prices for a principal as origin and as destination stay apart.
            entity.HasOne(d => d.PriceList)
                .WithMany(p => p.SpecialPrice)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__SpecialPr__Price__77CAB889");

            entity.HasOne(d => d.StopFromNavigation)
                .WithMany(p => p.SpecialPriceStopFromNavigation)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__SpecialPr__StopF__7AA72534");

            entity.HasOne(d => d.StopToNavigation)
                .WithMany(p => p.SpecialPriceStopToNavigation)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__SpecialPr__StopT__7B9B496D");

            entity.HasOne(d => d.TariffArea)
                .WithMany(p => p.SpecialPrice)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__SpecialPr__Tarif__78BEDCC2");

            entity.HasOne(d => d.Tariff)
                .WithMany(p => p.SpecialPrice)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__SpecialPr__Tarif__79B300FB");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.Stop>(entity =>
        {
            entity.Property(e => e.StopId).HasDefaultValueSql("(newid())", "DF_Stop_StopId");

            // StopTypeId defaults to 0 in the database. When the property holds its CLR default at
            // insert, EF omits the column and the row gets 0, so FK_Stop_StopType then needs a
            // StopType row with key 0 for the insert to succeed.
            entity.Property(e => e.StopTypeId).HasDefaultValue((byte)0, "DF_Stop_StopType");

            entity.HasOne(d => d.StopType)
                .WithMany(p => p.Stop)
                .HasConstraintName("FK_Stop_StopType");

            entity.HasOne(d => d.SubZone)
                .WithMany(p => p.Stop)
                .HasConstraintName("FK_Stop_SubZone");

            entity.HasOne(d => d.TransportPoint)
                .WithMany(p => p.Stop)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Stop_TransportPoint");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.StopGroup>(entity =>
        {
            entity.Property(e => e.StopGroupId).HasDefaultValueSql("(newid())", "DF__StopGroup__StopG__3572E547");

            // StopGroup and Stop are linked many-to-many through a StopGroupStop join table that
            // has no entity class; it is modelled as a Dictionary<string, object> shared-type
            // entity. Adding a stop to a group's collection inserts one join row and removing it
            // deletes that row, without deleting the stop or the group.
            entity.HasMany(d => d.Stop)
                .WithMany(p => p.StopGroup)
                .UsingEntity<Dictionary<string, object>>(
                    "StopGroupStop",
                    r => r.HasOne<SOLNOZO.Timetable.EFModels.Global.Entity.Stop>().WithMany().HasForeignKey("StopId").OnDelete(DeleteBehavior.ClientSetNull).HasConstraintName("FK_StopGroupStop_Stop"),
                    l => l.HasOne<SOLNOZO.Timetable.EFModels.Global.Entity.StopGroup>().WithMany().HasForeignKey("StopGroupId").OnDelete(DeleteBehavior.ClientSetNull).HasConstraintName("FK_StopGroupStop_StopGroup"),
                    j =>
                    {
                        // The join key puts StopGroupId first, so a stop can appear only once in a
                        // given group, and a group's stops are found by seeking the key.
                        j.HasKey("StopGroupId", "StopId");

                        // StopId is the key's second column, so the key can't seek the groups of a
                        // stop; this index on StopId alone serves that direction.
                        j.HasIndex(new[] { "StopId" }, "IX_StopGroupStop_Stop");
                    });
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.StopRegister>(entity =>
        {
            entity.Property(e => e.StopRegisterID).HasDefaultValueSql("(newid())", "DF_StopRegister_StopRegisterID");

            // These defaults are CLR DateOnly values known to EF. When ValidFrom or ValidTo holds
            // its CLR default at insert, EF omits it and the database stores the fixed bound given
            // here. TransportPoint below writes its bounds as SQL string literals instead.
            entity.Property(e => e.ValidFrom).HasDefaultValue(new DateOnly(2000, 1, 1), "DF_StopRegister_ValidFrom");
            
            entity.Property(e => e.ValidTo).HasDefaultValue(new DateOnly(2075, 1, 1), "DF_StopRegister_ValidTo");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.StopShape>(entity =>
        {
            entity.HasKey(e => e.StopShapeId)
                .IsClustered(false);

            // The index is clustered and unique over four columns, whatever its name says. Within
            // one TimeTableDataId there can be only one shape per ordered platform pair and
            // Version, so a new shape for the same From/To pair needs a new Version. A→B and B→A
            // are different pairs.
            entity.HasIndex(e => new { e.TimeTableDataId, e.PlatformFromId, e.PlatformToId, e.Version }, "IX_StopShape_PlatformFromId_PlatformToId")
                .IsClustered()
                .IsUnique();

            entity.Property(e => e.StopShapeId).HasDefaultValueSql("(newid())", "DF__StopShape__StopS__3EC74557");

            entity.HasOne(d => d.PlatformFrom)
                .WithMany(p => p.StopShapePlatformFrom)
                .HasConstraintName("FK_StopShape_PlatformFrom");

            entity.HasOne(d => d.PlatformTo)
                .WithMany(p => p.StopShapePlatformTo)
                .HasConstraintName("FK_StopShape_PlatformTo");

            entity.HasOne(d => d.TimeTableData)
                .WithMany(p => p.StopShape)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_StopShape_TimeTableData");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.StopShapePoint>(entity =>
        {
            entity.HasKey(e => e.StopShapePointId)
                .IsClustered(false);

            // Points are clustered by StopShapeId then Order, so reading one shape's points in
            // Order is a single range scan. The index is not unique: two points of one shape can
            // share an Order, and their relative order is then undefined unless a query adds
            // another sort key.
            entity.HasIndex(e => new { e.StopShapeId, e.Order }, "IX_StopShapePoint_StopShapeID")
                .IsClustered();

            entity.Property(e => e.StopShapePointId).HasDefaultValueSql("(newid())", "DF__StopShape__StopS__44801EAD");

            // This link has no OnDelete, so whether deleting a StopShape removes its points
            // follows the nullability of StopShapeId, as for other default relationships here.
            entity.HasOne(d => d.StopShape)
                .WithMany(p => p.StopShapePoint)
                .HasConstraintName("FK_StopShapePoint_StopShape");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.StopTripCount>(entity =>
        {
            entity.HasOne(d => d.Stop)
                .WithMany(p => p.StopTripCount)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_StopTripCount_Stop");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.StopType>(entity =>
        {
            entity.HasKey(e => e.StopTypeId)
                .HasName("PK__StopType__02D6DDD3D17E88EF");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.SubZone>(entity =>
        {
            entity.Property(e => e.SubZoneId).HasDefaultValueSql("(newid())", "DF__SubZone__SubZone__0B7CAB7B");

            // SubZone rows follow the default delete behaviour toward Zone, while Stop refers to
            // SubZone, also with the default behaviour.
            entity.HasOne(d => d.Zone)
                .WithMany(p => p.SubZone)
                .HasConstraintName("FK_SubZone_Zone");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.Tariff>(entity =>
        {
            entity.HasKey(e => e.TariffId)
                .HasName("PK__Tariff__EBAF9DB318AEC4CF");

            entity.Property(e => e.TariffId).HasDefaultValueSql("(newid())", "DF_Tariff_TariffId");

            // IsFixedLength maps Currency to a fixed-length character column. SQL Server pads
            // shorter values with trailing spaces up to the column length. SQL comparisons ignore
            // trailing spaces, but in-memory string comparisons against unpadded values do not.
            entity.Property(e => e.Currency).IsFixedLength();
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.TariffArea>(entity =>
        {
            entity.HasKey(e => e.TariffAreaId)
                .HasName("PK__TariffAr__2CF1A26B8A46E044");

            entity.Property(e => e.TariffAreaId).ValueGeneratedNever();

            entity.HasOne(d => d.PriceList)
                .WithMany(p => p.TariffArea)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__TariffAre__Price__4FBCC72F");

            entity.HasOne(d => d.Zone)
                .WithMany(p => p.TariffArea)
                .HasConstraintName("FK__TariffAre__ZoneI__50B0EB68");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.TariffAreaPrice>(entity =>
        {
            entity.HasKey(e => e.TariffAreaPriceId)
                .HasName("PK__TariffAr__BC8C0D6D824EDB2C");

            entity.Property(e => e.TariffAreaPriceId).ValueGeneratedNever();

            entity.HasOne(d => d.PriceTable)
                .WithMany(p => p.TariffAreaPrice)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__TariffAre__Price__59463169");

            entity.HasOne(d => d.TariffArea)
                .WithMany(p => p.TariffAreaPrice)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__TariffAre__Tarif__5A3A55A2");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.TariffData>(entity =>
        {
            entity.HasKey(e => e.TariffDataId)
                .HasName("PK__TariffDa__8BE81E6466F7C992");

            entity.Property(e => e.TariffDataId).HasDefaultValueSql("(newid())", "DF_TariffData_TariffDataId");

            // getdate() stamps the server's local date and time when a row is inserted without a
            // value. Like every default here it applies only on insert, so later updates keep the
            // original stamp unless code writes the column.
            entity.Property(e => e.Imported).HasDefaultValueSql("(getdate())", "DF_TariffData_Imported");

            entity.HasOne(d => d.Agency)
                .WithMany(p => p.TariffData)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__TariffDat__Agenc__407A839F");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.TariffGroup>(entity =>
        {
            entity.HasKey(e => e.TariffGroupId)
                .HasName("PK__TariffGr__E33AFADCDAD663F3");

            entity.Property(e => e.TariffGroupId).HasDefaultValueSql("(newid())", "DF_TariffGroup_TariffGroupId");

            entity.HasOne(d => d.TariffData)
                .WithMany(p => p.TariffGroup)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__TariffGro__Tarif__4356F04A");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.TariffLanguage>(entity =>
        {
            entity.HasKey(e => e.TariffLanguageId)
                .HasName("PK__TariffLa__30DE21D9EB02C800");

            entity.Property(e => e.TariffLanguageId).ValueGeneratedNever();

            entity.HasOne(d => d.TariffValidity)
                .WithMany(p => p.TariffLanguage)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__TariffLan__Tarif__5D16C24D");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.TariffProperty>(entity =>
        {
            entity.HasKey(e => e.TariffPropertyId)
                .HasName("PK__TariffPr__01F88E69E92FC0F0");

            entity.Property(e => e.TariffPropertyId).ValueGeneratedNever();

            entity.HasOne(d => d.TariffValidity)
                .WithMany(p => p.TariffProperty)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__TariffPro__Tarif__5FF32EF8");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.TariffType>(entity =>
        {
            entity.Property(e => e.TariffTypeId).ValueGeneratedNever();
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.TariffValidity>(entity =>
        {
            entity.HasKey(e => e.TariffValidityId)
                .HasName("PK__TariffVa__D97C83A5C6D438BB");

            entity.Property(e => e.TariffValidityId).HasDefaultValueSql("(newid())", "DF_TariffValidity_TariffValidityId");

            entity.HasOne(d => d.PriceList)
                .WithMany(p => p.TariffValidity)
                .HasConstraintName("FK__TariffVal__Price__4CE05A84");

            entity.HasOne(d => d.TariffData)
                .WithMany(p => p.TariffValidity)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__TariffVal__Tarif__4AF81212");

            entity.HasOne(d => d.Tariff)
                .WithMany(p => p.TariffValidity)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__TariffVal__Tarif__4BEC364B");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.TimeTableData>(entity =>
        {
            entity.HasKey(e => e.TimeTableDataId)
                .HasName("PK__TimeTabl__C3D693B309D63A4B");

            entity.Property(e => e.TimeTableDataId).HasDefaultValueSql("(newid())", "DF__TimeTable__TimeT__11558062");

            // sysdatetime() gives local server time at higher precision than getdate(). This
            // default fills LastModified only on insert; updates leave the column unchanged unless
            // code sets it.
            entity.Property(e => e.LastModified).HasDefaultValueSql("(sysdatetime())", "DF_TimeTableData_LastModified");

            entity.HasOne(d => d.Agency)
                .WithMany(p => p.TimeTableData)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_TimeTableData_Agency");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.Transfer>(entity =>
        {
            entity.Property(e => e.TransferId).HasDefaultValueSql("(newid())", "DF__Transfer__Transf__4850AF91");

            // Transfer links two principal rows through TransportPoint1 and TransportPoint2, each
            // with its own inverse collection. A principal's transfers are therefore split by the
            // side it appears on, and finding all of them means reading both collections.
            entity.HasOne(d => d.TransportPoint1)
                .WithMany(p => p.TransferTransportPoint1)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Transfer_TransportPoint1");

            entity.HasOne(d => d.TransportPoint2)
                .WithMany(p => p.TransferTransportPoint2)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Transfer_TransportPoint2");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.TransportPoint>(entity =>
        {
            // Declaring the trigger tells EF Core that the table has one, so SaveChanges reads
            // back generated values without a plain OUTPUT clause, which SQL Server rejects on
            // tables with triggers. Without this line, saves to TransportPoint fail while the
            // trigger exists.
            entity.ToTable(tb => tb.HasTrigger("trg_UpdateChanged_Stop"));

            // This unique index is filtered: among rows whose TransportPointTypeId is 3 and whose
            // ExternalKey is not null, each (AgencyId, ExternalKey) pair may occur only once. The
            // same key under another agency, or on a row of another type, does not conflict. EF
            // passes the filter text to SQL Server unchanged, so it must stay valid T-SQL.
            entity.HasIndex(e => new { e.AgencyId, e.ExternalKey }, "IX_TransportPoint_Agnecy_ExternalKey_Platform_Uniq")
                .IsUnique()
                .HasFilter("([TransportPointTypeId]=(3) AND [ExternalKey] IS NOT NULL)");

            // This index makes ExternalKey unique across all agencies, but only for rows with
            // TransportPointTypeId 1 and a non-null key. Rows with a null ExternalKey are never
            // checked, so any number of them can exist.
            entity.HasIndex(e => e.ExternalKey, "IX_TransportPoint_ExternalKey_Stop_Uniq")
                .IsUnique()
                .HasFilter("([TransportPointTypeId]=(1) AND [ExternalKey] IS NOT NULL)");

            entity.Property(e => e.TransportPointId).HasDefaultValueSql("(newid())", "DF__Transport__Trans__2A212E2C");

            entity.Property(e => e.Changed).HasDefaultValueSql("(getdate())", "DF_TransportPoint_Changed");

            // GeoLocation is a persisted computed column. SQL Server builds a geography point from
            // Latitude and Longitude with spatial reference id 4326 (WGS 84) and stores it again
            // whenever either coordinate changes. If either coordinate is null, the point is null.
            // EF never writes this column; it reads the stored value back after saves, so setting
            // GeoLocation in code changes nothing in the database.
            entity.Property(e => e.GeoLocation).HasComputedColumnSql("(case when [Latitude] IS NULL OR [Longitude] IS NULL then NULL else [geography]::Point([Latitude],[Longitude],(4326)) end)", true);

            // This default feeds the index rules above. A new point whose TransportPointTypeId
            // holds its CLR default is stored as 1 and falls under the cross-agency ExternalKey
            // check. For example, two such points under different agencies with the same
            // ExternalKey collide at SaveChanges.
            entity.Property(e => e.TransportPointTypeId).HasDefaultValue(1, "DF__Transport__Trans__2B155265");

            // These defaults are SQL string literals that SQL Server converts to the column type.
            // EF can't know them in advance, so a new entity shows its CLR default for ValidFrom
            // and ValidTo until SaveChanges reads the stored values back.
            entity.Property(e => e.ValidFrom).HasDefaultValueSql("('20000101')", "DF_TransportPoint_ValidFrom");

            entity.Property(e => e.ValidTo).HasDefaultValueSql("('20750101')", "DF_TransportPoint_ValidTo");
            
            entity.HasOne(d => d.Agency)
                .WithMany(p => p.TransportPoint)
                .HasConstraintName("FK_TransportPoint_Agency");

            entity.HasOne(d => d.CityTransport)
                .WithMany(p => p.TransportPoint)
                .HasConstraintName("FK_TransportPoint_CityTransport");

            entity.HasOne(d => d.Municipality)
                .WithMany(p => p.TransportPoint)
                .HasConstraintName("FK_TransportPoint_Municipality");

            // Parent pairs with the InverseParent collection. With no OnDelete, whether removing a
            // parent affects the rows under it follows the nullability of their parent key.
            entity.HasOne(d => d.Parent)
                .WithMany(p => p.InverseParent)
                .HasConstraintName("FK_TransportPoin_ParentId");

            // TransportPointType rows can't be deleted while points of that type exist, because
            // this link uses ClientSetNull.
            entity.HasOne(d => d.TransportPointType)
                .WithMany(p => p.TransportPoint)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_TransportPoint_TransportPointType");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.TransportPointType>(entity =>
        {
            entity.Property(e => e.TransportPointTypeId).ValueGeneratedNever();
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.TransportType>(entity =>
        {
            entity.HasKey(e => e.TransportTypeId)
                .HasName("PK__Transpor__D69386242D6156AE");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.Trip>(entity =>
        {
            // The index is unique only among rows with a non-null TripPlannerId: any number of
            // trips may leave it null, but two trips with the same non-null value fail at
            // SaveChanges.
            entity.HasIndex(e => e.TripPlannerId, "IX_Trip_TripPlannerID")
                .IsUnique()
                .HasFilter("([TripPlannerID] IS NOT NULL)");

            entity.Property(e => e.TripId).HasDefaultValueSql("(newid())", "DF__Trip__TripId__29CC2871");

            // A trip must lose its LineDirection link before the direction can be deleted, while
            // the TripCalendar link uses EF's default, which cascades if the calendar key is
            // required.
            entity.HasOne(d => d.LineDirection)
                .WithMany(p => p.Trip)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Trip_LineDirection");

            entity.HasOne(d => d.TripCalendar)
                .WithMany(p => p.Trip)
                .HasConstraintName("FK_Trip_TripCalendar");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.TripCalendar>(entity =>
        {
            entity.Property(e => e.TripCalendarId).HasDefaultValueSql("(newid())", "DF_Calendar_CalendarId");

            // Calendars block deletion of their TimeTableData, as lines, vehicles, shapes and
            // guaranteed connections also do through their own ClientSetNull links.
            entity.HasOne(d => d.TimeTableData)
                .WithMany(p => p.TripCalendar)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Calendar_TimeTableData");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.TripCalendarValidity>(entity =>
        {
            entity.HasOne(d => d.TripCalendar)
                .WithMany(p => p.TripCalendarValidity)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_TripCalendarValidity_TripCalendar");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.TripSign>(entity =>
        {
            entity.HasKey(e => e.TripSignId)
                .IsClustered(false);

            // TripSign rows are clustered by TripId, so one trip's signs are stored together. The
            // index is not unique, so a trip can carry several signs, and this mapping doesn't
            // stop the same SignRegister entry appearing twice for one trip.
            entity.HasIndex(e => e.TripId, "IX_TripSign_TripId")
                .IsClustered();

            entity.Property(e => e.TripSignId).HasDefaultValueSql("(newid())", "DF__TripSign__TripSi__316D4A39");

            entity.HasOne(d => d.SignRegister)
                .WithMany(p => p.TripSign)
                .HasConstraintName("FK_TripSign_SignRegister");

            entity.HasOne(d => d.Trip)
                .WithMany(p => p.TripSign)
                .HasConstraintName("FK_TripSign_Trip");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.TripStop>(entity =>
        {
            entity.HasKey(e => e.TripStopId)
                .IsClustered(false);

            // The index is clustered and unique on (TripId, LineStopId): a trip can visit each
            // LineStop at most once, so passing the same stop twice needs two distinct LineStop
            // rows. Clustering by TripId first stores one trip's stops together for reading the
            // whole trip.
            entity.HasIndex(e => new { e.TripId, e.LineStopId }, "UI_TripID_LineStopID")
                .IsClustered()
                .IsUnique();

            entity.Property(e => e.TripStopId).HasDefaultValueSql("(newid())", "DF__TripStop__TripSt__353DDB1D");

            // ArrivalSec defaults to 0 in the database. A new TripStop whose ArrivalSec holds its
            // CLR default at insert is saved with 0.
            entity.Property(e => e.ArrivalSec).HasDefaultValue(0, "DF_TripStop_ArrivalSec");

            // HasComment only attaches a description to the column in the database schema; it
            // neither checks nor restricts the values EF writes to Flag.
            entity.Property(e => e.Flag).HasComment("1-znamenie,2-len na nastup 4-len na vystup");

            // This is also a schema description only; OnDemand is still mapped, read and written
            // like any other column.
            entity.Property(e => e.OnDemand).HasComment("obsol");

            entity.HasOne(d => d.LineStop)
                .WithMany(p => p.TripStop)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_LineStop_LineStopId");

            entity.HasOne(d => d.Platform)
                .WithMany(p => p.TripStop)
                .HasConstraintName("FK_TripStop_Platform");

            // A Trip can't be deleted while TripStop rows reference it. Its TripStopSign rows must
            // go first as well, since TripStopSign blocks deletion of TripStop in the same way.
            entity.HasOne(d => d.Trip)
                .WithMany(p => p.TripStop)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_TripStop_Trip");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.TripStopSign>(entity =>
        {
            entity.HasKey(e => e.TripStopSignId)
                .IsClustered(false);

            // Signs of one TripStop are clustered together by TripStopId, so they can be found and
            // removed in one range before their TripStop is deleted.
            entity.HasIndex(e => e.TripStopId, "IX_TripStopSign_TripStopId")
                .IsClustered();

            entity.Property(e => e.TripStopSignId).HasDefaultValueSql("(newid())", "DF__TripStopS__TripS__3AF6B473");

            entity.HasOne(d => d.TripStop)
                .WithMany(p => p.TripStopSign)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_TripStopSign_TripStop");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.TripValidity>(entity =>
        {
            entity.Property(e => e.TripValidityId).HasDefaultValueSql("(newid())");

            entity.HasOne(d => d.Trip)
                .WithMany(p => p.TripValidity)
                .HasConstraintName("FK_TripValidity_Trip");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.UrbanMobilityState>(entity =>
        {
            // The composite key allows one row per PoiId and Date. A second state for the same
            // point on the same Date is a key violation, so changes for that day must update the
            // existing row.
            entity.HasKey(e => new { e.PoiId, e.Date })
                .HasName("PK_MobilityState");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.ValidityTime>(entity =>
        {
            entity.HasKey(e => e.ValidityTimeId)
                .HasName("PK__Validity__8D3279F209186AEC");

            entity.Property(e => e.ValidityTimeId).ValueGeneratedNever();

            // ValidityTime rows are owned by a TariffArea without cascade, like SpecialPrice and
            // TariffAreaPrice, so a TariffArea is deleted only after all three kinds of rows are
            // gone.
            entity.HasOne(d => d.TariffArea)
                .WithMany(p => p.ValidityTime)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__ValidityT__Tarif__538D5813");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.Vehicle>(entity =>
        {
            entity.Property(e => e.VehicleId).ValueGeneratedNever();

            entity.HasOne(d => d.EngineType)
                .WithMany(p => p.Vehicle)
                .HasConstraintName("FK_Vehicle_EngineType");

            // A Vehicle has a caller-supplied key and belongs to one TimeTableData through a
            // non-cascading link; its EngineType link uses EF's default behaviour.
            entity.HasOne(d => d.TimeTableData)
                .WithMany(p => p.Vehicle)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Vehicle_TimeTableData");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.Zone>(entity =>
        {
            entity.Property(e => e.ZoneId).HasDefaultValueSql("(newid())", "DF__Zone__ZoneId__08A03ED0");

            entity.HasOne(d => d.Agency)
                .WithMany(p => p.Zone)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Zone_Agency");

            entity.HasOne(d => d.Network)
                .WithMany(p => p.Zone)
                .HasConstraintName("FK_Zone_Network");

            // Zone and TimeTableData are linked many-to-many through a ZoneValidity join table,
            // modelled as a Dictionary<string, object> shared-type entity. A zone can belong to
            // several timetable datasets, and a dataset can list many zones. Both join keys use
            // ClientSetNull, so neither side can be deleted while ZoneValidity rows still
            // reference it.
            entity.HasMany(d => d.TimeTableData)
                .WithMany(p => p.Zone)
                .UsingEntity<Dictionary<string, object>>(
                    "ZoneValidity",
                    r => r.HasOne<SOLNOZO.Timetable.EFModels.Global.Entity.TimeTableData>().WithMany().HasForeignKey("TimeTableDataId").OnDelete(DeleteBehavior.ClientSetNull).HasConstraintName("FK_ZoneValidity_TimeTableData"),
                    l => l.HasOne<SOLNOZO.Timetable.EFModels.Global.Entity.Zone>().WithMany().HasForeignKey("ZoneId").OnDelete(DeleteBehavior.ClientSetNull).HasConstraintName("FK_ZoneValidity_Zone"),
                    j =>
                    {
                        // With ZoneId first, the key keeps each zone-dataset pair unique and lets
                        // a zone's datasets be found by seeking the key.
                        j.HasKey("ZoneId", "TimeTableDataId");

                        // TimeTableDataId is the key's second column, so this index serves the
                        // reverse lookup: the zones of one TimeTableData.
                        j.HasIndex(new[] { "TimeTableDataId" }, "IX_ZoneValidity_TimeTableDataId");
                    });
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.ZoneRoute>(entity =>
        {
            entity.HasKey(e => e.ZoneRouteId)
                .HasName("PK__ZoneRout__35E4E6296FB2B47F");

            entity.Property(e => e.ZoneRouteId).ValueGeneratedNever();

            entity.HasOne(d => d.PriceList)
                .WithMany(p => p.ZoneRoute)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__ZoneRoute__Price__63AEB143");

            // ZoneRoute has separate From and To navigations for both zone and sub-zone endpoints,
            // each mapped to its own inverse collection. These four links use EF's default delete
            // behaviour, while PriceList and TariffData use ClientSetNull.
            entity.HasOne(d => d.SubZoneFromNavigation)
                .WithMany(p => p.ZoneRouteSubZoneFromNavigation)
                .HasConstraintName("FK__ZoneRoute__SubZo__6D4D2A16");

            entity.HasOne(d => d.SubZoneToNavigation)
                .WithMany(p => p.ZoneRouteSubZoneToNavigation)
                .HasConstraintName("FK__ZoneRoute__SubZo__6E414E4F");

            entity.HasOne(d => d.TariffData)
                .WithMany(p => p.ZoneRoute)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__ZoneRoute__Tarif__668B1DEE");

            entity.HasOne(d => d.ZoneFromNavigation)
                .WithMany(p => p.ZoneRouteZoneFromNavigation)
                .HasConstraintName("FK__ZoneRoute__ZoneF__6C5905DD");

            entity.HasOne(d => d.ZoneToNavigation)
                .WithMany(p => p.ZoneRouteZoneToNavigation)
                .HasConstraintName("FK__ZoneRoute__ZoneT__6B64E1A4");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.ZoneRouteZone>(entity =>
        {
            entity.HasKey(e => e.ZoneRouteZoneId)
                .HasName("PK__ZoneRout__2F7BDACD026B2425");

            entity.Property(e => e.ZoneRouteZoneId).ValueGeneratedNever();

            entity.HasOne(d => d.Zone)
                .WithMany(p => p.ZoneRouteZone)
                .HasConstraintName("FK__ZoneRoute__ZoneI__015422C3");

            // A ZoneRouteZone row blocks deletion of its ZoneRoute, while its Zone link follows
            // EF's default behaviour.
            entity.HasOne(d => d.ZoneRoute)
                .WithMany(p => p.ZoneRouteZone)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__ZoneRoute__ZoneR__6A5BAED2");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.ZoneUnitCount>(entity =>
        {
            entity.HasKey(e => e.ZoneUnitCountId)
                .HasName("PK__ZoneUnit__33CCABA658F8A04F");

            entity.Property(e => e.ZoneUnitCountId).ValueGeneratedNever();

            entity.HasOne(d => d.TariffData)
                .WithMany(p => p.ZoneUnitCount)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__ZoneUnitC__Tarif__6D381B7D");

            // ZoneUnitCount repeats the From/To pattern of ZoneRoute with its own inverse
            // collections, so a principal's counts as origin and as destination are held apart.
            entity.HasOne(d => d.ZoneFromNavigation)
                .WithMany(p => p.ZoneUnitCountZoneFromNavigation)
                .HasConstraintName("FK__ZoneUnitC__ZoneF__7211DF33");

            entity.HasOne(d => d.ZoneToNavigation)
                .WithMany(p => p.ZoneUnitCountZoneToNavigation)
                .HasConstraintName("FK__ZoneUnitC__ZoneT__7306036C");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.ZsrReImportRequest>(entity =>
        {
            entity.HasKey(e => e.RequestId)
                .HasName("PK__ReImport__3214EC070275C31D");

            entity.Property(e => e.RequestId).HasDefaultValueSql("(newid())", "DF_ZsrReImportRequest_RequestId");

            // getutcdate() stamps CreatedAt in UTC, whereas TariffData.Imported,
            // TimeTableData.LastModified and TransportPoint.Changed use server local time.
            // Comparing these columns directly mixes time bases unless the server runs on UTC.
            entity.Property(e => e.CreatedAt).HasDefaultValueSql("(getutcdate())", "DF__ReImportR__Creat__3B6BB5BF");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.tpl_TripStop>(entity =>
        {
            // The relationship keeps the database constraint name FK_Stop_StopId. As with every
            // HasConstraintName here, the name must match the existing constraint so migrations
            // alter or drop the right object.
            entity.HasOne(d => d.Stop)
                .WithMany(p => p.tpl_TripStop)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Stop_StopId");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.view_Line>(entity =>
        {
            // ToView maps the entity to an existing database view: queries select from view_Line,
            // and migrations never create, alter or drop it. When the view's columns change in the
            // database, the entity class has to be updated to match.
            entity.ToView("view_Line");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.view_Platform>(entity =>
        {
            entity.ToView("view_Platform");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.view_Poi>(entity =>
        {
            entity.ToView("view_Poi");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.view_Stop>(entity =>
        {
            entity.ToView("view_Stop");
        });

        modelBuilder.Entity<SOLNOZO.Timetable.EFModels.Global.Entity.view_StopPlatform>(entity =>
        {
            entity.ToView("view_StopPlatform");
        });
    }
}
}
