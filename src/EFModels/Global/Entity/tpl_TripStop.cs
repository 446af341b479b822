/*
 * EF Core entity for one stop of a trip, keyed by TripId and StopOrder. Each row has validity
 * dates and optional arrival, departure, line, platform and transport fields.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

[PrimaryKey("TripId", "StopOrder")]
[Index("StopId", Name = "IX_tpl_TripStop_StopID")]
public partial class tpl_TripStop
{
    /// <summary>
    /// The composite key allows one row per StopOrder within a trip; a second row with the same
    /// order is rejected.
    /// </summary>
    [Key]
    public Guid TripId { get; set; }

    [Key]
    public int StopOrder { get; set; }

    /// <summary>
    /// Indexed on its own, so rows for a stop are found without the trip key.
    /// </summary>
    public Guid StopId { get; set; }

    public DateOnly ValidFrom { get; set; }

    public DateOnly ValidTo { get; set; }

    public Guid AgencyId { get; set; }

    public int? ArrivalSec { get; set; }

    public int? DepartureSec { get; set; }

    public Guid? LineId { get; set; }

    public Guid? PlatformId { get; set; }

    public byte? Direction { get; set; }

    [StringLength(10)]
    public string? LineNumberText { get; set; }

    public byte? TransportTypeId { get; set; }

    [StringLength(10)]
    public string? PlatformNumber { get; set; }

    public int? TripNumber { get; set; }

    [ForeignKey("StopId")]
    [InverseProperty("tpl_TripStop")]
    public virtual Stop Stop { get; set; } = null!;
}
