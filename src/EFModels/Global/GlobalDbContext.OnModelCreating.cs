/*
 * Builds the Entity Framework Core model that maps the timetable, stop, tariff, beacon and
 * point-of-interest entities onto SQL Server tables and views. One override configures each entity
 * in turn: how keys get their values, string lengths and SQL column types, indexes, foreign keys
 * with their delete behaviour, and constraint names. It also defines two many-to-many join tables
 * that have no class of their own. EF Core runs this when it first builds the model for this
 * context type and caches the result. Settings here shape queries, change tracking and any schema
 * EF generates, but they do not change an existing database on their own.
 */
using System;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using SOLNOZO.Timetable.EFModels.Global.Entity;

namespace SOLNOZO.Timetable.EFModels.Global;

public partial class GlobalDbContext : DbContext
{
    /// <summary>
    /// The entity blocks are independent, so their order does not matter. Relationships are
    /// declared from the dependent side with HasOne(...).WithMany(...). Naming the collection on
    /// the principal makes both navigations describe one relationship instead of two.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // Sets the default collation EF uses when it creates the database. CI makes comparisons
        // case-insensitive and AS keeps them accent-sensitive. On columns that use it, "Zilina"
        // and "ZILINA" compare equal, while "Zilina" and "Žilina" stay different. This also
        // applies to the unique indexes below.
        modelBuilder.UseCollation("Slovak_100_CI_AS");

        // --- Agency ---
        modelBuilder.Entity<Agency>(entity =>
        {
            // A second agency with the same Number is rejected by SQL Server. SaveChanges then
            // throws a DbUpdateException, and none of the batch is kept.
            entity.HasIndex(e => e.Number, "UQ_Agency_Number").IsUnique();
            // Because of the newid() SQL default, EF Core treats the key as generated on add. When
            // the key is left unset, the database fills it from newid() during the insert, and EF
            // reads the new value back into the entity.
            entity.Property(e => e.AgencyId).HasDefaultValueSql("(newid())");
            // Each HasMaxLength maps a string to nvarchar(n). EF Core does not check the length
            // itself, so an over-long value is only rejected by SQL Server at SaveChanges.
            entity.Property(e => e.AddressCity).HasMaxLength(100);
            entity.Property(e => e.AddressCountry).HasMaxLength(100);
            entity.Property(e => e.AddressPostalCode).HasMaxLength(20);
            entity.Property(e => e.AddressStreet).HasMaxLength(255);
            entity.Property(e => e.BankName).HasMaxLength(100);
            entity.Property(e => e.CommercialRegister).HasMaxLength(255);
            entity.Property(e => e.CreditorName).HasMaxLength(100);
            entity.Property(e => e.Email).HasMaxLength(100);
            entity.Property(e => e.ExternalKey).HasMaxLength(20);
            // 34 is the longest an IBAN can be, so any valid account number fits.
            entity.Property(e => e.IBAN).HasMaxLength(34);
            entity.Property(e => e.IdentificationNumber).HasMaxLength(20);
            entity.Property(e => e.Name).HasMaxLength(255);
            // A SWIFT/BIC code is 8 or 11 characters, and 11 covers both forms.
            entity.Property(e => e.SWIFT).HasMaxLength(11);
            entity.Property(e => e.ShortName).HasMaxLength(255);
            entity.Property(e => e.TaxIdentificationNumber).HasMaxLength(20);
            entity.Property(e => e.Telephone).HasMaxLength(50);
            entity.Property(e => e.Url).HasMaxLength(255);
            entity.Property(e => e.VatIdentificationNumber).HasMaxLength(20);
            // ClientSetNull: when an AgencyType is deleted, EF nulls Type only on Agency rows it
            // is tracking. The constraint EF generates takes no action of its own, so an agency
            // that was not loaded makes the DELETE fail.
            entity.HasOne(d => d.TypeNavigation).WithMany(p => p.Agency)
                .HasForeignKey(d => d.Type)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Agency_AgencyType");
        });

        // --- AgencyType ---
        modelBuilder.Entity<AgencyType>(entity =>
        {
            // ValueGeneratedNever makes the caller supply every AgencyTypeId. EF inserts whatever
            // value the property holds, even 0, so two new rows left at the default collide on the
            // primary key.
            entity.Property(e => e.AgencyTypeId).ValueGeneratedNever();
            entity.Property(e => e.Description).HasMaxLength(255);
            entity.Property(e => e.Name).HasMaxLength(100);
        });

        // --- Beacon ---
        modelBuilder.Entity<Beacon>(entity =>
        {
            // A composite index serves lookups by its leading column. Queries by AgencyId, or by
            // AgencyId and BIN together, can use it; a search on BIN alone cannot seek on it.
            entity.HasIndex(e => new { e.AgencyId, e.BIN }, "IX_Beacon_AgencyId_BIN");
            // Unlike BeaconDefault, a Beacon has no generated key and its id must be set before
            // saving.
            entity.Property(e => e.BeaconId).ValueGeneratedNever();
            // varchar(17) fits a MAC written as six two-digit hex pairs with five separators: 12 +
            // 5 = 17 characters. IsUnicode(false) makes it single-byte varchar instead of
            // nvarchar.
            entity.Property(e => e.MAC)
                .HasMaxLength(17)
                .IsUnicode(false);
            // SQL Server datetime rounds to steps of about 3 ms and cannot store
            // DateTime.MinValue. Saving an unset DateTime here fails with an out-of-range error.
            entity.Property(e => e.StatusChanged)
                .HasColumnType("datetime");
            // A beacon depends on its agency under ClientSetNull. An agency delete succeeds only
            // when every remaining beacon is tracked and can have AgencyId nulled.
            entity.HasOne(d => d.Agency).WithMany(p => p.Beacon)
                .HasForeignKey(d => d.AgencyId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Beacon_Agency");
        });

        // --- BeaconDefault ---
        modelBuilder.Entity<BeaconDefault>(entity =>
        {
            // This index covers the same column pair as Beacon's index, so default-beacon lookups
            // by agency, or by agency and BIN, are indexed too.
            entity.HasIndex(e => new { e.AgencyId, e.BIN }, "IX_BeaconDefault_BIN");
            entity.Property(e => e.BeaconDefaultId).HasDefaultValueSql("(newid())");
            entity.Property(e => e.MAC)
                .HasMaxLength(17)
                .IsUnicode(false);
            entity.HasOne(d => d.Agency).WithMany(p => p.BeaconDefault)
                .HasForeignKey(d => d.AgencyId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_BeaconDefault_Agency");
        });

        // --- BeaconHistory ---
        modelBuilder.Entity<BeaconHistory>(entity =>
        {
            // The index leads with ValidFrom. It helps range filters that start from ValidFrom,
            // such as ValidFrom <= @t, more than filters on ValidTo alone.
            entity.HasIndex(e => new { e.ValidFrom, e.ValidTo }, "IX_BeaconHistory_ValidPeriod");
            entity.Property(e => e.BeaconHistoryId).HasDefaultValueSql("(newid())");
            entity.Property(e => e.ValidFrom).HasColumnType("datetime");
            entity.Property(e => e.ValidTo).HasColumnType("datetime");
            // Each history row points to a Beacon. Under ClientSetNull, a beacon that still has
            // untracked history rows cannot be deleted.
            entity.HasOne(d => d.Beacon).WithMany(p => p.BeaconHistory)
                .HasForeignKey(d => d.BeaconId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_BeaconHistory_Beacon");
        });

        // --- CityTransport ---
        modelBuilder.Entity<CityTransport>(entity =>
        {
            // The primary key is declared only to give its constraint the name PK_City. The key
            // property itself is the one EF would find by convention.
            entity.HasKey(e => e.CityTransportId).HasName("PK_City");
            // City names must be unique. Under the case-insensitive collation, names differing
            // only in letter case count as duplicates.
            entity.HasIndex(e => e.Name, "UQ_City_Name").IsUnique();
            entity.Property(e => e.CityTransportId).ValueGeneratedNever();
            entity.Property(e => e.Name).HasMaxLength(100);
            // No OnDelete here, so EF's convention applies. A required foreign key cascades the
            // delete to dependents, while a nullable one behaves as ClientSetNull.
            entity.HasOne(d => d.Municipality).WithMany(p => p.CityTransport)
                .HasForeignKey(d => d.MunicipalityId)
                .HasConstraintName("FK_CityTransport_Municipality");
        });

        // --- CommonProperty ---
        modelBuilder.Entity<CommonProperty>(entity =>
        {
            // The explicit constraint name keeps EF's view of the primary key in line with the
            // name used in the database. It has no effect on queries.
            entity.HasKey(e => e.CommonPropertyId).HasName("PK__CommonPr__99681FEA923B1106");
            entity.Property(e => e.CommonPropertyId).ValueGeneratedNever();
            entity.Property(e => e.Value).HasMaxLength(200);
            // Common properties belong to a TariffData row and block its deletion unless they are
            // tracked and can be nulled.
            entity.HasOne(d => d.TariffData).WithMany(p => p.CommonProperty)
                .HasForeignKey(d => d.TariffDataId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__CommonPro__Tarif__62CF9BA3");
        });

        // --- EngineType ---
        modelBuilder.Entity<EngineType>(entity =>
        {
            // Engine types use caller-assigned ids, as do the other small lookup tables configured
            // with ValueGeneratedNever.
            entity.Property(e => e.EngineTypeId).ValueGeneratedNever();
            entity.Property(e => e.Code).HasMaxLength(20);
            entity.Property(e => e.Description).HasMaxLength(255);
            entity.Property(e => e.Name).HasMaxLength(50);
        });

        // --- Line ---
        modelBuilder.Entity<Line>(entity =>
        {
            // The uniqueness is per pair, so the same ExternalKey may appear once in each
            // TimeTableData set but not twice in one. For example, key "L12" in two different
            // datasets is allowed; two "L12" lines in one dataset are rejected.
            entity.HasIndex(e => new { e.ExternalKey, e.TimeTableDataId }, "UQ_Line_ExternalKey").IsUnique();
            entity.Property(e => e.LineId).HasDefaultValueSql("(newid())");
            // IsUnicode(false) stores the key as varchar(20). Characters outside the database
            // collation's code page are not kept as written.
            entity.Property(e => e.ExternalKey).HasMaxLength(20).IsUnicode(false);
            entity.Property(e => e.Name).HasMaxLength(200);
            entity.Property(e => e.NumberText).HasMaxLength(10);
            // Line type and transport type references use ClientSetNull. Deleting either lookup
            // row fails while untracked lines still refer to it.
            entity.HasOne(d => d.LineType).WithMany(p => p.Line)
                .HasForeignKey(d => d.LineTypeId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Line_LineType");
            // The network link uses the default delete behaviour, which depends on whether
            // NetworkId is nullable.
            entity.HasOne(d => d.Network).WithMany(p => p.Line)
                .HasForeignKey(d => d.NetworkId)
                .HasConstraintName("FK_Line_Network");
            // Lines hang off a TimeTableData set. Together with the unique ExternalKey index, this
            // makes a dataset a namespace for line keys.
            entity.HasOne(d => d.TimeTableData).WithMany(p => p.Line)
                .HasForeignKey(d => d.TimeTableDataId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Line_TimeTableData");
            entity.HasOne(d => d.TransportType).WithMany(p => p.Line)
                .HasForeignKey(d => d.TransportTypeId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Line_TransportType");
        });

        // --- LineDirection ---
        modelBuilder.Entity<LineDirection>(entity =>
        {
            // Speeds up loading a line's directions; the relationship itself is declared just
            // below.
            entity.HasIndex(e => e.LineId, "IX_LineDirection_LineId");
            entity.Property(e => e.LineDirectionId).HasDefaultValueSql("(newid())");
            // With no OnDelete given, whether deleting a Line cascades to its directions depends
            // on whether LineId is nullable.
            entity.HasOne(d => d.Line).WithMany(p => p.LineDirection)
                .HasForeignKey(d => d.LineId)
                .HasConstraintName("FK_LineDirection_Line");
        });

        // --- LineStop ---
        modelBuilder.Entity<LineStop>(entity =>
        {
            // Separate single-column indexes support joins from either side: stops of a direction,
            // and directions that pass a stop.
            entity.HasIndex(e => e.LineDirectionId, "IX_LineStop_LineDirectionId");
            entity.HasIndex(e => e.StopId, "IX_LineStop_StopId");
            // Each position in a direction holds exactly one stop. Each UPDATE is checked against
            // this index on its own. Swapping two stops' StopOrder values therefore needs an
            // intermediate value, or the first update collides with the second row.
            entity.HasIndex(e => new { e.LineDirectionId, e.StopOrder }, "UI_LineDirectionID_StopOrder").IsUnique();
            entity.Property(e => e.LineStopId).HasDefaultValueSql("(newid())");
            // Line stops depend on their direction under ClientSetNull, so removing a direction
            // needs its stops tracked or already deleted.
            entity.HasOne(d => d.LineDirection).WithMany(p => p.LineStop)
                .HasForeignKey(d => d.LineDirectionId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_LineStop_LineDirection");
            // The stop side uses the default rule, unlike the direction side above it.
            entity.HasOne(d => d.Stop).WithMany(p => p.LineStop)
                .HasForeignKey(d => d.StopId)
                .HasConstraintName("FK_LineStop_Stop");
        });

        // --- LineType ---
        modelBuilder.Entity<LineType>(entity =>
        {
            // Line types declare no value generation, so how new keys are produced is left to EF's
            // convention for the key's CLR type.
            entity.HasKey(e => e.LineTypeId).HasName("PK__LineType__FEB107F86BC805C5");
            entity.Property(e => e.Description).HasMaxLength(400);
            entity.Property(e => e.Name).HasMaxLength(100);
        });

        // --- Municipality ---
        modelBuilder.Entity<Municipality>(entity =>
        {
            // Primary key = MunicipalityId (no identity, provided externally)
            entity.Property(e => e.MunicipalityId).ValueGeneratedNever();
            // Municipality names may be up to 255 characters, with a shorter 100-character form in
            // ShortName.
            entity.Property(e => e.Name).HasMaxLength(255);
            entity.Property(e => e.ShortName).HasMaxLength(100);
        });

        // --- Network ---
        modelBuilder.Entity<Network>(entity =>
        {
            // Network ids, like municipality ids, are assigned by the caller.
            entity.Property(e => e.NetworkId).ValueGeneratedNever();
            entity.Property(e => e.Name).HasMaxLength(255);
        });

        // --- Parameter ---
        modelBuilder.Entity<Parameter>(entity =>
        {
            // Parameter keys are unique, and the comparison follows the case-insensitive
            // collation. "Theme" and "theme" are the same key.
            entity.HasIndex(e => e.Key, "UQ_Parameter_Key").IsUnique();
            entity.Property(e => e.ParameterId).HasDefaultValueSql("(newid())");
            // DataType is free text up to 255 characters; nothing here limits which values it may
            // hold.
            entity.Property(e => e.DataType).HasMaxLength(255);
            entity.Property(e => e.Key).HasMaxLength(255);
        });

        // --- PaymentType ---
        modelBuilder.Entity<PaymentType>(entity =>
        {
            // Payment types use caller-assigned ids.
            entity.Property(e => e.PaymentTypeId).ValueGeneratedNever();
            entity.Property(e => e.Name).HasMaxLength(100);
        });

        // --- Platform ---
        modelBuilder.Entity<Platform>(entity =>
        {
            // Supports finding all platforms of a transport point; the relationship follows below.
            entity.HasIndex(e => e.TransportPointId, "IX_Platform_TransportPointId");
            entity.Property(e => e.PlatformId).HasDefaultValueSql("(newid())");
            entity.Property(e => e.Number).HasMaxLength(10);
            // A platform belongs to a transport point under ClientSetNull. Deleting the point
            // fails while untracked platforms reference it.
            entity.HasOne(d => d.TransportPoint).WithMany(p => p.Platform)
                .HasForeignKey(d => d.TransportPointId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Platform_TransportPoint");
        });

        // --- PlatformRegister ---
        modelBuilder.Entity<PlatformRegister>(entity =>
        {
            // The key name does not follow the <type name>Id pattern EF discovers by convention.
            // It has to be declared here, under the spelling the entity uses.
            entity.HasKey(e => e.PlatfomRegisterID);
            entity.Property(e => e.PlatfomRegisterID).HasDefaultValueSql("(newid())");
            entity.Property(e => e.Code).HasMaxLength(20);
            // decimal(9, 6) holds nine digits, six after the point, so values up to ±999.999999.
            // That covers latitudes of ±90 and longitudes of ±180. One step of 0.000001° is about
            // 0.11 m at the equator (0.000001 × 111,320 m).
            entity.Property(e => e.Latitude).HasColumnType("decimal(9, 6)");
            entity.Property(e => e.Longitude).HasColumnType("decimal(9, 6)");
            // Platform register rows point to a StopRegister, with the default delete rule for
            // StopRegisterID.
            entity.HasOne(d => d.StopRegister).WithMany(p => p.PlatformRegister)
                .HasForeignKey(d => d.StopRegisterID)
                .HasConstraintName("FK_PlatformRegister_StopRegister");
        });

        // --- PlatformZone ---
        modelBuilder.Entity<PlatformZone>(entity =>
        {
            // A join entity with its own generated key, so it does not prevent the same platform
            // and zone from being paired twice.
            entity.Property(e => e.PlatformZoneId).HasDefaultValueSql("(newid())");
            // The platform side uses ClientSetNull, while the zone side falls back to the default
            // rule.
            entity.HasOne(d => d.Platform).WithMany(p => p.PlatformZone)
                .HasForeignKey(d => d.PlatformId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_PlatformZone_Platform");
            entity.HasOne(d => d.Zone).WithMany(p => p.PlatformZone)
                .HasForeignKey(d => d.ZoneId)
                .HasConstraintName("FK_PlatformZone_Zone");
        });

        // --- Poi (Point of Interest) ---
        modelBuilder.Entity<Poi>(entity =>
        {
            // Supports listing POIs near or attached to a transport point.
            entity.HasIndex(e => e.TransportPointId, "IX_Poi_TransportPointId");
            entity.Property(e => e.PoiId).HasDefaultValueSql("(newid())");
            entity.Property(e => e.Address).HasMaxLength(300);
            entity.Property(e => e.Phone).HasMaxLength(50);
            entity.Property(e => e.Web).HasMaxLength(300);
            // Both references use ClientSetNull. A POI type or transport point cannot be deleted
            // while untracked POIs still refer to it.
            entity.HasOne(d => d.PoiType).WithMany(p => p.Poi)
                .HasForeignKey(d => d.PoiTypeId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Poi_PoiType");
            entity.HasOne(d => d.TransportPoint).WithMany(p => p.Poi)
                .HasForeignKey(d => d.TransportPointId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Poi_TransportPoint");
        });

        // --- PoiPrice ---
        modelBuilder.Entity<PoiPrice>(entity =>
        {
            // The composite key allows one price per unit per POI. Adding a second "hour" price
            // for the same POI collides, so an existing one has to be updated instead.
            entity.HasKey(e => new { e.PoiId, e.Unit });
            entity.Property(e => e.Unit).HasMaxLength(50);
            // decimal(8, 2) stores amounts up to 999,999.99. Extra fractional digits are rounded
            // to two places.
            entity.Property(e => e.Amount).HasColumnType("decimal(8, 2)");
            entity.HasOne(d => d.Poi).WithMany(p => p.PoiPrice)
                .HasForeignKey(d => d.PoiId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_PoiPrice_Poi");
        });

        // --- PoiType ---
        modelBuilder.Entity<PoiType>(entity =>
        {
            // ExternalKey is indexed but not unique, while Name is unique (case-insensitively).
            entity.HasIndex(e => e.ExternalKey, "IX_PoiType_ExternalKey");
            entity.HasIndex(e => e.Name, "UQ_PoiType_Name").IsUnique();
            entity.Property(e => e.Color).HasMaxLength(255);
            // On insert, EF Core omits a property that still holds its CLR default, and the
            // database default of true then fills the column.
            entity.Property(e => e.Enabled).HasDefaultValue(true);
            entity.Property(e => e.IconLink).HasMaxLength(500);
            // SQL Server's image type holds binary data of up to 2 GB in this column.
            entity.Property(e => e.Image).HasColumnType("image");
            entity.Property(e => e.Name).HasMaxLength(255);
        });

        // --- PriceList ---
        modelBuilder.Entity<PriceList>(entity =>
        {
            // Price lists use caller-assigned ids and an explicitly named primary key.
            entity.HasKey(e => e.PriceListId).HasName("PK__PriceLis__1E30F3AC2C2673FD");
            entity.Property(e => e.PriceListId).ValueGeneratedNever();
            entity.Property(e => e.Name).HasMaxLength(200);
            // A price list belongs to one city transport and one tariff data set, both under
            // ClientSetNull.
            entity.HasOne(d => d.CityTransport).WithMany(p => p.PriceList)
                .HasForeignKey(d => d.CityTransportId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__PriceList__CityT__246854D6");
            entity.HasOne(d => d.TariffData).WithMany(p => p.PriceList)
                .HasForeignKey(d => d.TariffDataId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__PriceList__Tarif__46335CF5");
        });

        // --- PriceListType ---
        modelBuilder.Entity<PriceListType>(entity =>
        {
            // Price list types use caller-assigned ids.
            entity.Property(e => e.PriceListTypeId).ValueGeneratedNever();
            entity.Property(e => e.Name).HasMaxLength(100);
        });

        // --- PriceTable ---
        modelBuilder.Entity<PriceTable>(entity =>
        {
            // Price tables use caller-assigned ids.
            entity.HasKey(e => e.PriceTableId).HasName("PK__PriceTab__97BBDA4C41A96368");
            entity.Property(e => e.PriceTableId).ValueGeneratedNever();
            // Each price table hangs off a TariffValidity, which in turn ties a tariff to a data
            // set and optional price list.
            entity.HasOne(d => d.TariffValidity).WithMany(p => p.PriceTable)
                .HasForeignKey(d => d.TariffValidityId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__PriceTabl__Tarif__5669C4BE");
        });

        // --- Product ---
        modelBuilder.Entity<Product>(entity =>
        {
            // Products use caller-assigned ids.
            entity.HasKey(e => e.ProductId).HasName("PK__Product__B40CC6CD38192E2B");
            entity.Property(e => e.ProductId).ValueGeneratedNever();
            // A product references a city transport, tariff group, tariff type and tariff
            // validity. All four use ClientSetNull, so deleting any of those principals fails
            // while untracked products point at it.
            entity.HasOne(d => d.CityTransport).WithMany(p => p.Product)
                .HasForeignKey(d => d.CityTransportId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__Product__CityTra__255C790F");
            entity.HasOne(d => d.TariffGroup).WithMany(p => p.Product)
                .HasForeignKey(d => d.TariffGroupId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__Product__TariffG__66A02C87");
            entity.HasOne(d => d.TariffType).WithMany(p => p.Product)
                .HasForeignKey(d => d.TariffTypeId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__Product__TariffT__4F1DA8B1");
            entity.HasOne(d => d.TariffValidity).WithMany(p => p.Product)
                .HasForeignKey(d => d.TariffValidityId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__Product__TariffV__65AC084E");
        });

        // --- SignRegister ---
        modelBuilder.Entity<SignRegister>(entity =>
        {
            // Sign register ids are assigned by the caller. TripSign rows refer to them through
            // SignRegisterID.
            entity.Property(e => e.SignRegisterId).ValueGeneratedNever();
            // The sign's picture is stored as binary in an image column.
            entity.Property(e => e.Image).HasColumnType("image");
            entity.Property(e => e.Note).HasMaxLength(200);
            entity.Property(e => e.Symbol).HasMaxLength(10);
            entity.Property(e => e.TDSymbol).HasMaxLength(10);
        });

        // --- SpecialPrice ---
        modelBuilder.Entity<SpecialPrice>(entity =>
        {
            // Special prices use caller-assigned ids.
            entity.HasKey(e => e.SpecialPriceId).HasName("PK__SpecialP__353E449E7AF8E087");
            entity.Property(e => e.SpecialPriceId).ValueGeneratedNever();
            entity.HasOne(d => d.PriceList).WithMany(p => p.SpecialPrice)
                .HasForeignKey(d => d.PriceListId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__SpecialPr__Price__77CAB889");
            // StopFromNavigation and StopToNavigation are two separate relationships to the same
            // principal type. Each is paired with its own collection, so EF does not mix up the
            // "from" and "to" sides.
            entity.HasOne(d => d.StopFromNavigation).WithMany(p => p.SpecialPriceStopFromNavigation)
                .HasForeignKey(d => d.StopFromId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__SpecialPr__StopF__7AA72534");
            entity.HasOne(d => d.StopToNavigation).WithMany(p => p.SpecialPriceStopToNavigation)
                .HasForeignKey(d => d.StopToId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__SpecialPr__StopT__7B9B496D");
            // The tariff area and tariff links also use ClientSetNull, like every other reference
            // on a special price.
            entity.HasOne(d => d.TariffArea).WithMany(p => p.SpecialPrice)
                .HasForeignKey(d => d.TariffAreaId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__SpecialPr__Tarif__78BEDCC2");
            entity.HasOne(d => d.Tariff).WithMany(p => p.SpecialPrice)
                .HasForeignKey(d => d.TariffId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__SpecialPr__Tarif__79B300FB");
        });

        // --- Stop ---
        modelBuilder.Entity<Stop>(entity =>
        {
            // Supports finding the stops of a transport point.
            entity.HasIndex(e => e.TransportPointId, "IX_Stop_TransportPointId");
            entity.Property(e => e.StopId).HasDefaultValueSql("(newid())");
            // When a new stop leaves StopTypeId at 0, the value is the same as the default. For
            // the insert to pass FK_Stop_StopType, a StopType row with key 0 must exist unless the
            // column is nullable.
            entity.Property(e => e.StopTypeId).HasDefaultValue((byte)0);
            // Stop type and sub-zone use the default delete rule, while the transport point link
            // uses ClientSetNull.
            entity.HasOne(d => d.StopType).WithMany(p => p.Stop)
                .HasForeignKey(d => d.StopTypeId)
                .HasConstraintName("FK_Stop_StopType");
            entity.HasOne(d => d.SubZone).WithMany(p => p.Stop)
                .HasForeignKey(d => d.SubZoneId)
                .HasConstraintName("FK_Stop_SubZone");
            entity.HasOne(d => d.TransportPoint).WithMany(p => p.Stop)
                .HasForeignKey(d => d.TransportPointId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Stop_TransportPoint");
        });

        // --- StopGroup ---
        modelBuilder.Entity<StopGroup>(entity =>
        {
            // Stop groups get database-generated keys.
            entity.Property(e => e.StopGroupId).HasDefaultValueSql("(newid())");
            entity.Property(e => e.Name).HasMaxLength(200);
            // Many-to-many between stop groups and stops, through the StopGroupStop table. The
            // join row is a shared-type entity keyed by property name instead of a CLR class.
            // Adding a stop to StopGroup.Stop, or a group to Stop.StopGroup, makes EF insert or
            // delete the join row.
            entity.HasMany(d => d.Stop).WithMany(p => p.StopGroup)
                .UsingEntity<Dictionary<string, object>>(
                    "StopGroupStop",
                    r => r.HasOne<Stop>().WithMany()
                        .HasForeignKey("StopId")
                        .OnDelete(DeleteBehavior.ClientSetNull)
                        .HasConstraintName("FK_StopGroupStop_Stop"),
                    l => l.HasOne<StopGroup>().WithMany()
                        .HasForeignKey("StopGroupId")
                        .OnDelete(DeleteBehavior.ClientSetNull)
                        .HasConstraintName("FK_StopGroupStop_StopGroup"),
                    j =>
                    {
                        // The composite key means a stop can be in a group only once. It leads
                        // with StopGroupId, so listing a group's stops uses the key directly.
                        j.HasKey("StopGroupId", "StopId");
                    });
        });

        // --- StopRegister ---
        modelBuilder.Entity<StopRegister>(entity =>
        {
            // The index covers number then type, so lookups by StopRegisterNumber alone can use it
            // as well.
            entity.HasIndex(e => new { e.StopRegisterNumber, e.StopRegisterType }, "IX_StopRegister_Number");
            // Register rows get generated keys. ValidFrom and ValidTo below are smalldatetime,
            // which cannot hold DateTime.MinValue.
            entity.Property(e => e.StopRegisterID).HasDefaultValueSql("(newid())");
            entity.Property(e => e.District).HasMaxLength(50);
            entity.Property(e => e.Name1).HasMaxLength(50);
            entity.Property(e => e.Name2).HasMaxLength(50);
            entity.Property(e => e.Name3).HasMaxLength(50);
            entity.Property(e => e.State).HasMaxLength(10);
            entity.Property(e => e.UrbanName).HasMaxLength(50);
            // The default is the date 2000-01-01. The smalldatetime type also rounds times to the
            // nearest minute.
            entity.Property(e => e.ValidFrom).HasDefaultValueSql("('20000101')").HasColumnType("smalldatetime");
            // The default is the date 2075-01-01.
            entity.Property(e => e.ValidTo).HasDefaultValueSql("('20750101')").HasColumnType("smalldatetime");
        });

        // --- StopShape ---
        modelBuilder.Entity<StopShape>(entity =>
        {
            // Supports finding the shape between a given pair of platforms, or all shapes leaving
            // one platform.
            entity.HasIndex(e => new { e.PlatformFromId, e.PlatformToId }, "IX_StopShape_PlatformFromId_PlatformToId");
            entity.Property(e => e.StopShapeId).HasDefaultValueSql("(newid())");
            // Two relationships to Platform, told apart by their paired collections
            // StopShapePlatformFrom and StopShapePlatformTo.
            entity.HasOne(d => d.PlatformFrom).WithMany(p => p.StopShapePlatformFrom)
                .HasForeignKey(d => d.PlatformFromId)
                .HasConstraintName("FK_StopShape_PlatformFrom");
            entity.HasOne(d => d.PlatformTo).WithMany(p => p.StopShapePlatformTo)
                .HasForeignKey(d => d.PlatformToId)
                .HasConstraintName("FK_StopShape_PlatformTo");
            // Shapes belong to a TimeTableData set under ClientSetNull, so a dataset delete needs
            // its shapes dealt with first.
            entity.HasOne(d => d.TimeTableData).WithMany(p => p.StopShape)
                .HasForeignKey(d => d.TimeTableDataId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_StopShape_TimeTableData");
        });

        // --- StopShapePoint ---
        modelBuilder.Entity<StopShapePoint>(entity =>
        {
            // Shape points are stored with the same decimal(9, 6) precision as other coordinates.
            // The order of points within a shape is not defined here.
            entity.Property(e => e.StopShapePointId).HasDefaultValueSql("(newid())");
            entity.Property(e => e.Latitude).HasColumnType("decimal(9, 6)");
            entity.Property(e => e.Longitude).HasColumnType("decimal(9, 6)");
            // Points depend on their shape under the default rule, which cascades if StopShapeId
            // is required.
            entity.HasOne(d => d.StopShape).WithMany(p => p.StopShapePoint)
                .HasForeignKey(d => d.StopShapeId)
                .HasConstraintName("FK_StopShapePoint_StopShape");
        });

        // --- StopType ---
        modelBuilder.Entity<StopType>(entity =>
        {
            // Stop types have an explicitly named primary key and no value-generation setting, so
            // EF's key convention applies.
            entity.HasKey(e => e.StopTypeId).HasName("PK__StopType__02D6DDD3D17E88EF");
            entity.Property(e => e.BitMaskDescription).HasMaxLength(200);
            entity.Property(e => e.Description).HasMaxLength(400);
            entity.Property(e => e.Name).HasMaxLength(100);
        });

        // --- SubZone ---
        modelBuilder.Entity<SubZone>(entity =>
        {
            // Sub-zones get generated keys. Each references a Zone under the default delete rule.
            entity.Property(e => e.SubZoneId).HasDefaultValueSql("(newid())");
            entity.Property(e => e.Name).HasMaxLength(200);
            entity.HasOne(d => d.Zone).WithMany(p => p.SubZone)
                .HasForeignKey(d => d.ZoneId)
                .HasConstraintName("FK_SubZone_Zone");
        });

        // --- Tariff ---
        modelBuilder.Entity<Tariff>(entity =>
        {
            // Tariff keys come from newid() in the database, and the constraint keeps its explicit
            // name.
            entity.HasKey(e => e.TariffId).HasName("PK__Tariff__EBAF9DB318AEC4CF");
            entity.Property(e => e.TariffId).HasDefaultValueSql("(newid())");
            entity.Property(e => e.Name).HasMaxLength(200);
            entity.Property(e => e.NameShort).HasMaxLength(100);
            // Validity bounds are datetime, so the same ~3 ms rounding and lower range limit apply
            // as on other datetime columns.
            entity.Property(e => e.ValidFrom).HasColumnType("datetime");
            entity.Property(e => e.ValidTo).HasColumnType("datetime");
        });

        // --- TariffArea ---
        modelBuilder.Entity<TariffArea>(entity =>
        {
            // Tariff areas use caller-assigned ids. Each links a price list (ClientSetNull) and a
            // zone (default rule).
            entity.HasKey(e => e.TariffAreaId).HasName("PK__TariffAr__2CF1A26B8A46E044");
            entity.Property(e => e.TariffAreaId).ValueGeneratedNever();
            entity.Property(e => e.Name).HasMaxLength(200);
            entity.HasOne(d => d.PriceList).WithMany(p => p.TariffArea)
                .HasForeignKey(d => d.PriceListId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__TariffAre__Price__4FBCC72F");
            entity.HasOne(d => d.Zone).WithMany(p => p.TariffArea)
                .HasForeignKey(d => d.ZoneId)
                .HasConstraintName("FK__TariffAre__ZoneI__50B0EB68");
        });

        // --- TariffAreaPrice ---
        modelBuilder.Entity<TariffAreaPrice>(entity =>
        {
            // Area prices use caller-assigned ids.
            entity.HasKey(e => e.TariffAreaPriceId).HasName("PK__TariffAr__BC8C0D6D824EDB2C");
            entity.Property(e => e.TariffAreaPriceId).ValueGeneratedNever();
            // money keeps four decimal places, so 1.23456 is stored as 1.2346.
            entity.Property(e => e.Price).HasColumnType("money");
            // Each price row ties a PriceTable to a TariffArea, both under ClientSetNull.
            entity.HasOne(d => d.PriceTable).WithMany(p => p.TariffAreaPrice)
                .HasForeignKey(d => d.PriceTableId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__TariffAre__Price__59463169");
            entity.HasOne(d => d.TariffArea).WithMany(p => p.TariffAreaPrice)
                .HasForeignKey(d => d.TariffAreaId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__TariffAre__Tarif__5A3A55A2");
        });

        // --- TariffData ---
        modelBuilder.Entity<TariffData>(entity =>
        {
            // TariffData is the root of the tariff entities: groups, validities, price lists, zone
            // routes, unit counts and common properties all reference it.
            entity.HasKey(e => e.TariffDataId).HasName("PK__TariffDa__8BE81E6466F7C992");
            entity.Property(e => e.TariffDataId).HasDefaultValueSql("(newid())");
            entity.Property(e => e.Created).HasColumnType("datetime");
            entity.Property(e => e.ValidFrom).HasColumnType("datetime");
            entity.Property(e => e.ValidTo).HasColumnType("datetime");
            // A tariff data set belongs to an agency under ClientSetNull.
            entity.HasOne(d => d.Agency).WithMany(p => p.TariffData)
                .HasForeignKey(d => d.AgencyId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__TariffDat__Agenc__407A839F");
        });

        // --- TariffGroup ---
        modelBuilder.Entity<TariffGroup>(entity =>
        {
            // Tariff groups are generated by newid() and belong to a TariffData set.
            entity.HasKey(e => e.TariffGroupId).HasName("PK__TariffGr__E33AFADCDAD663F3");
            entity.Property(e => e.TariffGroupId).HasDefaultValueSql("(newid())");
            entity.Property(e => e.Name).HasMaxLength(100);
            entity.HasOne(d => d.TariffData).WithMany(p => p.TariffGroup)
                .HasForeignKey(d => d.TariffDataId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__TariffGro__Tarif__4356F04A");
        });

        // --- TariffLanguage ---
        modelBuilder.Entity<TariffLanguage>(entity =>
        {
            // Language rows use caller-assigned ids and hang off a TariffValidity.
            entity.HasKey(e => e.TariffLanguageId).HasName("PK__TariffLa__30DE21D9EB02C800");
            entity.Property(e => e.TariffLanguageId).ValueGeneratedNever();
            entity.Property(e => e.Name).HasMaxLength(200);
            entity.Property(e => e.NameShort).HasMaxLength(100);
            entity.HasOne(d => d.TariffValidity).WithMany(p => p.TariffLanguage)
                .HasForeignKey(d => d.TariffValidityId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__TariffLan__Tarif__5D16C24D");
        });

        // --- TariffProperty ---
        modelBuilder.Entity<TariffProperty>(entity =>
        {
            // Property rows use caller-assigned ids; Value holds at most 100 characters.
            entity.HasKey(e => e.TariffPropertyId).HasName("PK__TariffPr__01F88E69E92FC0F0");
            entity.Property(e => e.TariffPropertyId).ValueGeneratedNever();
            entity.Property(e => e.Value).HasMaxLength(100);
            entity.HasOne(d => d.TariffValidity).WithMany(p => p.TariffProperty)
                .HasForeignKey(d => d.TariffValidityId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__TariffPro__Tarif__5FF32EF8");
        });

        // --- TariffType ---
        modelBuilder.Entity<TariffType>(entity =>
        {
            // Tariff types use caller-assigned ids.
            entity.Property(e => e.TariffTypeId).ValueGeneratedNever();
            entity.Property(e => e.Name).HasMaxLength(100);
        });

        // --- TariffValidity ---
        modelBuilder.Entity<TariffValidity>(entity =>
        {
            entity.HasKey(e => e.TariffValidityId).HasName("PK__TariffVa__D97C83A5C6D438BB");
            entity.Property(e => e.TariffValidityId).HasDefaultValueSql("(newid())");
            // The price list link has no OnDelete and uses the default rule, while the data set
            // and tariff links use ClientSetNull.
            entity.HasOne(d => d.PriceList).WithMany(p => p.TariffValidity)
                .HasForeignKey(d => d.PriceListId)
                .HasConstraintName("FK__TariffVal__Price__4CE05A84");
            entity.HasOne(d => d.TariffData).WithMany(p => p.TariffValidity)
                .HasForeignKey(d => d.TariffDataId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__TariffVal__Tarif__4AF81212");
            entity.HasOne(d => d.Tariff).WithMany(p => p.TariffValidity)
                .HasForeignKey(d => d.TariffId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__TariffVal__Tarif__4BEC364B");
        });

        // --- TimeTableData ---
        modelBuilder.Entity<TimeTableData>(entity =>
        {
            // TimeTableData groups lines, stop shapes and vehicles, and through ZoneValidity links
            // to zones.
            entity.HasKey(e => e.TimeTableDataId).HasName("PK__TimeTabl__C3D693B309D63A4B");
            entity.Property(e => e.TimeTableDataId).HasDefaultValueSql("(newid())");
            entity.Property(e => e.BatchNumber).HasMaxLength(50);
            entity.Property(e => e.Created).HasColumnType("datetime");
            entity.Property(e => e.ValidFrom).HasColumnType("datetime");
            entity.Property(e => e.ValidTo).HasColumnType("datetime");
            // A timetable data set belongs to an agency under ClientSetNull.
            entity.HasOne(d => d.Agency).WithMany(p => p.TimeTableData)
                .HasForeignKey(d => d.AgencyId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_TimeTableData_Agency");
        });

        // --- Transfer ---
        modelBuilder.Entity<Transfer>(entity =>
        {
            // Each end of a transfer has its own index, so transfers can be found from either
            // point.
            entity.HasIndex(e => e.TransportPoint1Id, "IX_Transport_TransportPoint1Id");
            entity.HasIndex(e => e.TransportPoint2Id, "IX_Transport_TransportPoint2Id");
            entity.Property(e => e.TransferId).HasDefaultValueSql("(newid())");
            // Two relationships to TransportPoint, paired with TransferTransportPoint1 and
            // TransferTransportPoint2. Both use ClientSetNull, so a point with untracked transfers
            // at either end cannot be deleted.
            entity.HasOne(d => d.TransportPoint1).WithMany(p => p.TransferTransportPoint1)
                .HasForeignKey(d => d.TransportPoint1Id)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Transfer_TransportPoint1");
            entity.HasOne(d => d.TransportPoint2).WithMany(p => p.TransferTransportPoint2)
                .HasForeignKey(d => d.TransportPoint2Id)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Transfer_TransportPoint2");
        });

        // --- TransportPoint ---
        modelBuilder.Entity<TransportPoint>(entity =>
        {
            // Declaring the trigger makes EF Core avoid a bare OUTPUT clause when saving to this
            // table, since SQL Server rejects one on tables with triggers.
            entity.ToTable(tb => tb.HasTrigger("trg_UpdateChanged_Stop"));
            // Four single-column indexes cover lookups by agency, external key, parent and point
            // type.
            entity.HasIndex(e => e.AgencyId, "IX_TransportPoint_Agency");
            entity.HasIndex(e => e.ExternalKey, "IX_TransportPoint_ExternalKey");
            entity.HasIndex(e => e.ParentId, "IX_TransportPoint_ParentId");
            entity.HasIndex(e => e.TransportPointTypeId, "IX_TransportPoint_TransportPointTypeId");
            entity.Property(e => e.TransportPointId).HasDefaultValueSql("(newid())");
            // When no value is sent on insert, Changed takes the server's local time from
            // getdate().
            entity.Property(e => e.Changed)
                .HasDefaultValueSql("(getdate())")
                .HasColumnType("datetime");
            entity.Property(e => e.ExternalKey).HasMaxLength(50);
            // Same decimal(9, 6) coordinates as platforms and shape points: six decimal places,
            // about 0.11 m.
            entity.Property(e => e.Latitude).HasColumnType("decimal(9, 6)");
            entity.Property(e => e.Longitude).HasColumnType("decimal(9, 6)");
            entity.Property(e => e.Name).HasMaxLength(255);
            // On insert, EF omits TransportPointTypeId while it holds its CLR default, so a new
            // point left unset gets type 1. A TransportPointType with id 1 must exist to satisfy
            // FK_TransportPoint_TransportPointType.
            entity.Property(e => e.TransportPointTypeId).HasDefaultValue(1);
            // The SQL default is the date literal 2000-01-01.
            entity.Property(e => e.ValidFrom)
                .HasDefaultValueSql("('20000101')")
                .HasColumnType("smalldatetime");
            // In the same way, ValidTo defaults to 2075-01-01, so a row that takes both defaults
            // is valid from 2000 to 2075.
            entity.Property(e => e.ValidTo)
                .HasDefaultValueSql("('20750101')")
                .HasColumnType("smalldatetime");
            // Agency, city transport and municipality links use the default delete rule, unlike
            // most references in this model.
            entity.HasOne(d => d.Agency).WithMany(p => p.TransportPoint)
                .HasForeignKey(d => d.AgencyId)
                .HasConstraintName("FK_TransportPoint_Agency");
            entity.HasOne(d => d.CityTransport).WithMany(p => p.TransportPoint)
                .HasForeignKey(d => d.CityTransportId)
                .HasConstraintName("FK_TransportPoint_CityTransport");
            entity.HasOne(d => d.Municipality).WithMany(p => p.TransportPoint)
                .HasForeignKey(d => d.MunicipalityId)
                .HasConstraintName("FK_TransportPoint_Municipality");
            // Self-reference through ParentId: each point may have a parent point, and
            // InverseParent lists its children. The ParentId index supports fetching children.
            entity.HasOne(d => d.Parent).WithMany(p => p.InverseParent)
                .HasForeignKey(d => d.ParentId)
                .HasConstraintName("FK_TransportPoin_ParentId");
            // Point types use ClientSetNull, so a type in use by untracked points cannot be
            // deleted.
            entity.HasOne(d => d.TransportPointType).WithMany(p => p.TransportPoint)
                .HasForeignKey(d => d.TransportPointTypeId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_TransportPoint_TransportPointType");
        });

        // --- TransportPointType ---
        modelBuilder.Entity<TransportPointType>(entity =>
        {
            // Point type ids are caller-assigned, which matches the fixed default of 1 on
            // TransportPoint.
            entity.Property(e => e.TransportPointTypeId).ValueGeneratedNever();
            entity.Property(e => e.Name).HasMaxLength(255);
        });

        // --- TransportType ---
        modelBuilder.Entity<TransportType>(entity =>
        {
            // Transport types have an explicitly named primary key and use EF's key convention.
            entity.HasKey(e => e.TransportTypeId).HasName("PK__Transpor__D69386242D6156AE");
            entity.Property(e => e.Description).HasMaxLength(400);
            entity.Property(e => e.Name).HasMaxLength(100);
        });

        // --- Trip ---
        modelBuilder.Entity<Trip>(entity =>
        {
            // ExternalKey, LineDirectionId and NextTripId each have their own index. No
            // relationship for NextTripId is configured in this block.
            entity.HasIndex(e => e.ExternalKey, "IX_Trip_ExternalKey");
            entity.HasIndex(e => e.LineDirectionId, "IX_Trip_LineDirectionId");
            entity.HasIndex(e => e.NextTripId, "IX_Trip_NextTripId");
            entity.Property(e => e.TripId).HasDefaultValueSql("(newid())");
            entity.Property(e => e.ExternalKey).HasMaxLength(20);
            // Trips belong to a line direction under ClientSetNull.
            entity.HasOne(d => d.LineDirection).WithMany(p => p.Trip)
                .HasForeignKey(d => d.LineDirectionId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Trip_LineDirection");
        });

        // --- TripSign ---
        modelBuilder.Entity<TripSign>(entity =>
        {
            entity.Property(e => e.TripSignId).HasDefaultValueSql("(newid())");
            entity.Property(e => e.Note).HasMaxLength(500);
            entity.Property(e => e.Symbol).HasMaxLength(10);
            // Trip signs link a trip to a sign register entry, both under the default delete rule.
            entity.HasOne(d => d.SignRegister).WithMany(p => p.TripSign)
                .HasForeignKey(d => d.SignRegisterID)
                .HasConstraintName("FK_TripSign_SignRegister");
            entity.HasOne(d => d.Trip).WithMany(p => p.TripSign)
                .HasForeignKey(d => d.TripId)
                .HasConstraintName("FK_TripSign_Trip");
        });

        // --- TripStop ---
        modelBuilder.Entity<TripStop>(entity =>
        {
            // A trip can pass each line stop at most once. Inserting a second TripStop with the
            // same TripId and LineStopId fails.
            entity.HasIndex(e => new { e.TripId, e.LineStopId }, "UI_TripID_LineStopID").IsUnique();
            entity.Property(e => e.TripStopId).HasDefaultValueSql("(newid())");
            entity.HasOne(d => d.LineStop).WithMany(p => p.TripStop)
                .HasForeignKey(d => d.LineStopId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_LineStop_LineStopId");
            // Cascade: deleting a Platform also deletes its trip stops. EF removes the tracked
            // ones, and the constraint EF generates cascades to the rest in the database.
            entity.HasOne(d => d.Platform).WithMany(p => p.TripStop)
                .HasForeignKey(d => d.PlatformId)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("FK_TripStop_Platform");
            // The trip and line stop links use ClientSetNull instead, so trips and line stops
            // cannot be deleted while untracked trip stops remain.
            entity.HasOne(d => d.Trip).WithMany(p => p.TripStop)
                .HasForeignKey(d => d.TripId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_TripStop_Trip");
        });

        // --- TripStopSign ---
        modelBuilder.Entity<TripStopSign>(entity =>
        {
            entity.Property(e => e.TripStopSignId).HasDefaultValueSql("(newid())");
            entity.Property(e => e.Note).HasMaxLength(255);
            entity.Property(e => e.Symbol).HasMaxLength(100);
            // Trip stop signs depend on their trip stop under the default rule.
            entity.HasOne(d => d.TripStop).WithMany(p => p.TripStopSign)
                .HasForeignKey(d => d.TripStopId)
                .HasConstraintName("FK_TripStopSign_TripStop");
        });

        // --- TripValidity ---
        modelBuilder.Entity<TripValidity>(entity =>
        {
            // One validity row per trip per date: a trip already marked valid on a date cannot be
            // marked again.
            entity.HasIndex(e => new { e.TripId, e.ValidDate }, "IX_TripValidity_TripId").IsUnique();
            entity.Property(e => e.TripValidityId).HasDefaultValueSql("(newid())");
            entity.HasOne(d => d.Trip).WithMany(p => p.TripValidity)
                .HasForeignKey(d => d.TripId)
                .HasConstraintName("FK_TripValidity_Trip");
        });

        // --- UrbanMobilityState ---
        modelBuilder.Entity<UrbanMobilityState>(entity =>
        {
            // Keyed by POI and timestamp, so one state per POI per datetime value. Times that
            // round to the same ~3 ms datetime step collide.
            entity.HasKey(e => new { e.PoiId, e.Date }).HasName("PK_MobilityState");
            entity.Property(e => e.Date).HasColumnType("datetime");
        });

        // --- UserParameter ---
        modelBuilder.Entity<UserParameter>(entity =>
        {
            // One row per user and parameter. Only the Parameter side is configured as a
            // relationship.
            entity.HasKey(e => new { e.UserId, e.ParameterId });
            entity.HasOne(d => d.Parameter).WithMany(p => p.UserParameter)
                .HasForeignKey(d => d.ParameterId)
                .HasConstraintName("FK_UserParameter_Parameter");
        });

        // --- ValidityTime ---
        modelBuilder.Entity<ValidityTime>(entity =>
        {
            entity.HasKey(e => e.ValidityTimeId).HasName("PK__Validity__8D3279F209186AEC");
            entity.Property(e => e.ValidityTimeId).ValueGeneratedNever();
            // Validity times belong to a tariff area under ClientSetNull.
            entity.HasOne(d => d.TariffArea).WithMany(p => p.ValidityTime)
                .HasForeignKey(d => d.TariffAreaId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__ValidityT__Tarif__538D5813");
        });

        // --- Vehicle ---
        modelBuilder.Entity<Vehicle>(entity =>
        {
            // Vehicle ids are caller-assigned, and Licence holds at most 20 characters.
            entity.Property(e => e.VehicleId).ValueGeneratedNever();
            entity.Property(e => e.Licence).HasMaxLength(20);
            // The engine type link uses the default rule, while the timetable data link uses
            // ClientSetNull.
            entity.HasOne(d => d.EngineType).WithMany(p => p.Vehicle)
                .HasForeignKey(d => d.EngineTypeId)
                .HasConstraintName("FK_Vehicle_EngineType");
            entity.HasOne(d => d.TimeTableData).WithMany(p => p.Vehicle)
                .HasForeignKey(d => d.TimeTableDataId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Vehicle_TimeTableData");
        });

        // --- Zone ---
        modelBuilder.Entity<Zone>(entity =>
        {
            // Zones get generated keys. Agency uses ClientSetNull and Network the default rule.
            entity.Property(e => e.ZoneId).HasDefaultValueSql("(newid())");
            entity.Property(e => e.Name).HasMaxLength(200);
            entity.HasOne(d => d.Agency).WithMany(p => p.Zone)
                .HasForeignKey(d => d.AgencyId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Zone_Agency");
            entity.HasOne(d => d.Network).WithMany(p => p.Zone)
                .HasForeignKey(d => d.NetworkId)
                .HasConstraintName("FK_Zone_Network");

            // Many-to-many between zones and timetable data sets, through the ZoneValidity table.
            // As with StopGroupStop, join rows are shared-type dictionary entities that EF inserts
            // and deletes as the collections change.
            entity.HasMany(d => d.TimeTableData).WithMany(p => p.Zone)
                .UsingEntity<Dictionary<string, object>>(
                    "ZoneValidity",
                    r => r.HasOne<TimeTableData>().WithMany()
                        .HasForeignKey("TimeTableDataId")
                        .OnDelete(DeleteBehavior.ClientSetNull)
                        .HasConstraintName("FK_ZoneValidity_TimeTableData"),
                    l => l.HasOne<Zone>().WithMany()
                        .HasForeignKey("ZoneId")
                        .OnDelete(DeleteBehavior.ClientSetNull)
                        .HasConstraintName("FK_ZoneValidity_Zone"),
                    j =>
                    {
                        // The composite key prevents a zone from being linked to the same dataset
                        // twice. It leads with ZoneId.
                        j.HasKey("ZoneId", "TimeTableDataId");
                    });
        });

        // --- ZoneRoute ---
        modelBuilder.Entity<ZoneRoute>(entity =>
        {
            // Zone routes use caller-assigned ids.
            entity.HasKey(e => e.ZoneRouteId).HasName("PK__ZoneRout__35E4E629F9BAABE5");
            entity.Property(e => e.ZoneRouteId).ValueGeneratedNever();
            entity.Property(e => e.Name).HasMaxLength(200);
            // ZoneList is plain text capped at 160 characters; nothing here defines its format.
            entity.Property(e => e.ZoneList).HasMaxLength(160);
            entity.HasOne(d => d.PriceList).WithMany(p => p.ZoneRoute)
                .HasForeignKey(d => d.PriceListId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__ZoneRoute__Price__6A70BD6B");
            // A route has from/to references at both sub-zone and zone level, each paired with its
            // own collection. All of them use ClientSetNull.
            entity.HasOne(d => d.SubZoneFromNavigation).WithMany(p => p.ZoneRouteSubZoneFromNavigation)
                .HasForeignKey(d => d.SubZoneFromId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__ZoneRoute__SubZo__6D4D2A16");
            entity.HasOne(d => d.SubZoneToNavigation).WithMany(p => p.ZoneRouteSubZoneToNavigation)
                .HasForeignKey(d => d.SubZoneToId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__ZoneRoute__SubZo__6E414E4F");
            entity.HasOne(d => d.TariffData).WithMany(p => p.ZoneRoute)
                .HasForeignKey(d => d.TariffDataId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__ZoneRoute__Tarif__697C9932");
            entity.HasOne(d => d.ZoneFromNavigation).WithMany(p => p.ZoneRouteZoneFromNavigation)
                .HasForeignKey(d => d.ZoneFromId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__ZoneRoute__ZoneF__6C5905DD");
            entity.HasOne(d => d.ZoneToNavigation).WithMany(p => p.ZoneRouteZoneToNavigation)
                .HasForeignKey(d => d.ZoneToId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__ZoneRoute__ZoneT__6B64E1A4");
        });

        // --- ZoneRouteZone ---
        modelBuilder.Entity<ZoneRouteZone>(entity =>
        {
            // Route-zone rows use caller-assigned ids and link a zone to a route, both under
            // ClientSetNull.
            entity.HasKey(e => e.ZoneRouteZoneId).HasName("PK__ZoneRout__2F7BDACD6404059B");
            entity.Property(e => e.ZoneRouteZoneId).ValueGeneratedNever();
            entity.HasOne(d => d.Zone).WithMany(p => p.ZoneRouteZone)
                .HasForeignKey(d => d.ZoneId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__ZoneRoute__ZoneI__015422C3");
            entity.HasOne(d => d.ZoneRoute).WithMany(p => p.ZoneRouteZone)
                .HasForeignKey(d => d.ZoneRouteId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__ZoneRoute__ZoneR__005FFE8A");
        });

        // --- ZoneUnitCount ---
        modelBuilder.Entity<ZoneUnitCount>(entity =>
        {
            // Unit-count rows use caller-assigned ids.
            entity.HasKey(e => e.ZoneUnitCountId).HasName("PK__ZoneUnit__33CCABA687632863");
            entity.Property(e => e.ZoneUnitCountId).ValueGeneratedNever();
            entity.HasOne(d => d.TariffData).WithMany(p => p.ZoneUnitCount)
                .HasForeignKey(d => d.TariffDataId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__ZoneUnitC__Tarif__711DBAFA");
            // From and to zones are two separate relationships to Zone, each with its own inverse
            // collection.
            entity.HasOne(d => d.ZoneFromNavigation).WithMany(p => p.ZoneUnitCountZoneFromNavigation)
                .HasForeignKey(d => d.ZoneFromId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__ZoneUnitC__ZoneF__7211DF33");
            entity.HasOne(d => d.ZoneToNavigation).WithMany(p => p.ZoneUnitCountZoneToNavigation)
                .HasForeignKey(d => d.ZoneToId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK__ZoneUnitC__ZoneT__7306036C");
        });

        // --- tpl_Stop ---
        modelBuilder.Entity<tpl_Stop>(entity =>
        {
            // The composite key is the pair of SearchID and DBID, taken as they stand.
            entity.HasKey(e => new { e.SearchID, e.DBID });
            entity.Property(e => e.Extension).HasMaxLength(50);
            entity.Property(e => e.FullName).HasMaxLength(250);
            entity.Property(e => e.Name1).HasMaxLength(100);
            entity.Property(e => e.Name2).HasMaxLength(100);
            entity.Property(e => e.Name3).HasMaxLength(100);
            entity.Property(e => e.Region).HasMaxLength(50);
            entity.Property(e => e.State).HasMaxLength(40);
            entity.Property(e => e.SubRegion).HasMaxLength(50);
        });

        // --- tpl_TripStop ---
        modelBuilder.Entity<tpl_TripStop>(entity =>
        {
            // Keyed by trip and position, so each trip has one stop per StopOrder value.
            entity.HasKey(e => new { e.TripId, e.StopOrder });
            entity.HasOne(d => d.Stop).WithMany(p => p.tpl_TripStop)
                .HasForeignKey(d => d.StopId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Stop_StopId");
        });

        // --- view_Line ---
        modelBuilder.Entity<view_Line>(entity =>
        {
            // Keyless and mapped to a view, so EF queries it but does not track, insert or update
            // it. Migrations do not create a table for it.
            entity.HasNoKey();
            entity.ToView("view_Line");
        });

        // --- view_Platform ---
        modelBuilder.Entity<view_Platform>(entity =>
        {
            entity.HasNoKey();
            entity.ToView("view_Platform");
        });

        // --- view_Poi ---
        modelBuilder.Entity<view_Poi>(entity =>
        {
            // The view's column lengths and the datetime type for Changed match the Poi table's
            // settings.
            entity.HasNoKey();
            entity.ToView("view_Poi");
            entity.Property(e => e.Address).HasMaxLength(300);
            entity.Property(e => e.Changed).HasColumnType("datetime");
            entity.Property(e => e.Phone).HasMaxLength(50);
            entity.Property(e => e.Web).HasMaxLength(300);
        });

        // --- view_Stop ---
        modelBuilder.Entity<view_Stop>(entity =>
        {
            // Read-only view mapping, the same as the other view_ entities.
            entity.HasNoKey();
            entity.ToView("view_Stop");
        });

        // --- view_StopPlatform ---
        modelBuilder.Entity<view_StopPlatform>(entity =>
        {
            // Keyless view. String lengths mirror the source columns, such as the 50-character
            // external keys and the 10-character platform number.
            entity.HasNoKey();
            entity.ToView("view_StopPlatform");
            entity.Property(e => e.Expr3).HasMaxLength(255);
            entity.Property(e => e.Name).HasMaxLength(255);
            entity.Property(e => e.Number).HasMaxLength(10);
            entity.Property(e => e.PlatformExternalKey).HasMaxLength(50);
            entity.Property(e => e.StopExternalKey).HasMaxLength(50);
        });
    }
}
