/*
 * EF Core entity holding a UnitCount for a pair of zone numbers within one TariffData. Each end
 * stores the zone number and an optional Zone foreign key, so pairs can still be stored for zones
 * missing from Zone.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

/// <summary>
/// The composite index covers TariffDataId plus both zone numbers rather than the nullable zone
/// ids, so lookups by number pair work even when the ids are null.
/// </summary>
[Index("TariffDataId", "ZoneFrom", "ZoneTo", Name = "IX_ZoneUnitCount_TariffDataId_Zones")]
public class ZoneUnitCount
{
    [Key]
    public Guid ZoneUnitCountId { get; set; }

    public Guid TariffDataId { get; set; }

    /// <summary>Reálný FK na Global.Zone.ZoneId (NULL pokud zóna není v číselníku).</summary>
    public Guid? ZoneFromId { get; set; }

    /// <summary>
    /// Always set, unlike ZoneFromId; ZoneTo and ZoneToId follow the same pattern.
    /// </summary>
    public int ZoneFrom { get; set; }

    public Guid? ZoneToId { get; set; }

    public int ZoneTo { get; set; }

    public int UnitCount { get; set; }

    [ForeignKey("TariffDataId")]
    [InverseProperty("ZoneUnitCount")]
    public virtual TariffData TariffData { get; set; }

    [ForeignKey("ZoneFromId")]
    [InverseProperty("ZoneUnitCountZoneFromNavigation")]
    public virtual Zone ZoneFromNavigation { get; set; }

    [ForeignKey("ZoneToId")]
    [InverseProperty("ZoneUnitCountZoneToNavigation")]
    public virtual Zone ZoneToNavigation { get; set; }
}
