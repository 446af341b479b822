/*
 * EF Core entity for a fare zone of one agency, optionally in a network. Platforms lie in it
 * through PlatformZone rows, and it is split into SubZone rows and carries TariffArea rows. Fare
 * routes and unit counts refer to a zone twice, as start and end, so each has two collections
 * here. Zones and timetable data sets relate many to many.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

/// <summary>
/// Fare zone of an agency; platforms lie in zones through PlatformZone.
/// </summary>
public partial class Zone
{
    [Key]
    public Guid ZoneId { get; set; }

    public int Number { get; set; }

    [StringLength(200)]
    public string Name { get; set; }

    public Guid AgencyId { get; set; }

    /// <summary>
    /// Nullable, so a zone may belong to no network.
    /// </summary>
    public int? NetworkId { get; set; }

    [ForeignKey("AgencyId")]
    [InverseProperty("Zone")]
    public virtual Agency Agency { get; set; }

    [ForeignKey("NetworkId")]
    [InverseProperty("Zone")]
    public virtual Network Network { get; set; }

    [InverseProperty("Zone")]
    public virtual ICollection<PlatformZone> PlatformZone { get; set; } = new List<PlatformZone>();

    [InverseProperty("Zone")]
    public virtual ICollection<SubZone> SubZone { get; set; } = new List<SubZone>();

    [InverseProperty("Zone")]
    public virtual ICollection<TariffArea> TariffArea { get; set; } = new List<TariffArea>();

    /// <summary>
    /// ForeignKey on a collection marks the many-to-many side toward TimeTableData, with ZoneId as
    /// the join column pointing to this zone.
    /// </summary>
    [ForeignKey("ZoneId")]
    [InverseProperty("Zone")]
    public virtual ICollection<TimeTableData> TimeTableData { get; set; } = new List<TimeTableData>();

    [InverseProperty("Zone")]
    public virtual ICollection<ZoneRouteZone> ZoneRouteZone { get; set; } = new List<ZoneRouteZone>();

    /// <summary>
    /// Routes starting in this zone; the next collection holds routes ending in it. InverseProperty
    /// pairs each with one of ZoneRoute's two zone navigations.
    /// </summary>
    [InverseProperty("ZoneFromNavigation")]
    public virtual ICollection<ZoneRoute> ZoneRouteZoneFromNavigation { get; set; } = new List<ZoneRoute>();

    [InverseProperty("ZoneToNavigation")]
    public virtual ICollection<ZoneRoute> ZoneRouteZoneToNavigation { get; set; } = new List<ZoneRoute>();

    /// <summary>
    /// Unit counts follow the same from and to split as routes.
    /// </summary>
    [InverseProperty("ZoneFromNavigation")]
    public virtual ICollection<ZoneUnitCount> ZoneUnitCountZoneFromNavigation { get; set; } = new List<ZoneUnitCount>();

    [InverseProperty("ZoneToNavigation")]
    public virtual ICollection<ZoneUnitCount> ZoneUnitCountZoneToNavigation { get; set; } = new List<ZoneUnitCount>();
}
