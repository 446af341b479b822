/*
 * EF Core entity for one date of a TripCalendar; the composite key of calendar id and date allows
 * each date once per calendar.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

[PrimaryKey("TripCalendarId", "ValidDate")]
public partial class TripCalendarValidity
{
    public Guid TripCalendarId { get; set; }

    public DateOnly ValidDate { get; set; }

    [ForeignKey("TripCalendarId")]
    [InverseProperty("TripCalendarValidity")]
    public virtual TripCalendar TripCalendar { get; set; }
}
