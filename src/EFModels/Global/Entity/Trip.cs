/*
 * EF Core entity for one run along a line direction: it must have a LineDirection, may share its
 * running dates through a TripCalendar, and owns its stops, signs and per-date TripValidity rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

[Index("LineDirectionId", Name = "IX_Trip_LineDirectionId")]
public partial class Trip
{
    [Key]
    public Guid TripId { get; set; }

    public Guid LineDirectionId { get; set; }

    /// <summary>
    /// Trip number within its line; guaranteed connections refer to trips by it.
    /// </summary>
    public int Number { get; set; }

    [StringLength(20)]
    public string ExternalKey { get; set; }

    public Guid? TripCalendarId { get; set; }

    /// <summary>
    /// Maps the property to the differently cased column TripPlannerID.
    /// </summary>
    [Column("TripPlannerID")]
    public int? TripPlannerId { get; set; }

    /// <summary>
    /// Holds only the id; this class declares no navigation for it.
    /// </summary>
    public Guid? NextTripId { get; set; }

    [ForeignKey("LineDirectionId")]
    [InverseProperty("Trip")]
    public virtual LineDirection LineDirection { get; set; }

    [ForeignKey("TripCalendarId")]
    [InverseProperty("Trip")]
    public virtual TripCalendar TripCalendar { get; set; }

    [InverseProperty("Trip")]
    public virtual ICollection<TripSign> TripSign { get; set; } = new List<TripSign>();

    [InverseProperty("Trip")]
    public virtual ICollection<TripStop> TripStop { get; set; } = new List<TripStop>();

    [InverseProperty("Trip")]
    public virtual ICollection<TripValidity> TripValidity { get; set; } = new List<TripValidity>();
}
