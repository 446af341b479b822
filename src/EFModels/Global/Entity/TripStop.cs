using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

/// <summary>
/// One stop of one trip: times are seconds from the start of the trip's day.
/// </summary>
public partial class TripStop
{
    [Key]
    public Guid TripStopId { get; set; }

    public Guid TripId { get; set; }

    public Guid LineStopId { get; set; }

    public Guid? PlatformId { get; set; }

    public int ArrivalSec { get; set; }

    public int DepartureSec { get; set; }

    public TimeSpan? DepartureTimeFromDestination { get; set; }

    public int Distance { get; set; }

    public short TariffDistance { get; set; }

    public byte? Flag { get; set; }

    public bool? OnDemand { get; set; }

    /// <summary>
    /// Zero where the trip stops; any other value where it only passes through.
    /// </summary>
    public byte Passing { get; set; }

    [NotMapped]
    public int TotalMinutes => DepartureSec / 60;

    [NotMapped]
    public int DepartureHour => DepartureSec / 3600;

    [NotMapped]
    public int DepartureMinute => DepartureSec / 60 % 60;

    [NotMapped]
    public int? StopOrder => LineStop?.StopOrder;

    [ForeignKey("LineStopId")]
    [InverseProperty("TripStop")]
    public virtual LineStop LineStop { get; set; }

    [ForeignKey("PlatformId")]
    [InverseProperty("TripStop")]
    public virtual Platform Platform { get; set; }

    [ForeignKey("TripId")]
    [InverseProperty("TripStop")]
    public virtual Trip Trip { get; set; }

    [InverseProperty("TripStop")]
    public virtual ICollection<TripStopSign> TripStopSign { get; set; } = new List<TripStopSign>();
}
