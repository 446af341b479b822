/*
 * EF Core entity for a calendar tied to one TimeTableData; trips point to it through
 * Trip.TripCalendarId, and its dates are TripCalendarValidity rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

/// <summary>
/// A set of dates that several trips of one timetable data set share.
/// </summary>
public partial class TripCalendar
{
    [Key]
    public Guid TripCalendarId { get; set; }

    public Guid TimeTableDataId { get; set; }

    [ForeignKey("TimeTableDataId")]
    [InverseProperty("TripCalendar")]
    public virtual TimeTableData TimeTableData { get; set; }

    [InverseProperty("TripCalendar")]
    public virtual ICollection<Trip> Trip { get; set; } = new List<Trip>();

    /// <summary>
    /// Each row here is one date of this calendar.
    /// </summary>
    [InverseProperty("TripCalendar")]
    public virtual ICollection<TripCalendarValidity> TripCalendarValidity { get; set; } = new List<TripCalendarValidity>();
}
