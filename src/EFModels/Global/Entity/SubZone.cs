/*
 * EF Core entity for a numbered, named subdivision of a Zone, to which stops belong and from and
 * to which ZoneRoute rows run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;
public partial class SubZone
{
    [Key]
    public Guid SubZoneId { get; set; }

    public Guid ZoneId { get; set; }

    public int Number { get; set; }

    [StringLength(200)]
    public string Name { get; set; } = null!;

    public int ExternalKey { get; set; }

    [ForeignKey("ZoneId")]
    [InverseProperty("SubZone")]
    public virtual Zone Zone { get; set; } = null!;

    [InverseProperty("SubZone")]
    public virtual ICollection<Stop> Stop { get; set; } = new List<Stop>();

    /// <summary>
    /// A ZoneRoute refers to a SubZone twice, as start and as end, so the two collections are told
    /// apart by the inverse property each names; without it EF Core could not pair them.
    /// </summary>
    [InverseProperty("SubZoneFromNavigation")]
    public virtual ICollection<ZoneRoute> ZoneRouteSubZoneFromNavigation { get; set; } = new List<ZoneRoute>();

    [InverseProperty("SubZoneToNavigation")]
    public virtual ICollection<ZoneRoute> ZoneRouteSubZoneToNavigation { get; set; } = new List<ZoneRoute>();
}
