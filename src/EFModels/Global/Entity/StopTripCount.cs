/*
 * EF Core entity holding a trip count and an optional significance per stop and transport type.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

[PrimaryKey("StopId", "TransportTypeId")]
public partial class StopTripCount
{
    /// <summary>
    /// The composite key of StopId and TransportTypeId allows only one row per stop per transport
    /// type.
    /// </summary>
    [Key]
    public Guid StopId { get; set; }

    [Key]
    public byte TransportTypeId { get; set; }

    public int TripCount { get; set; }

    public float? Significance { get; set; }

    [ForeignKey("StopId")]
    [InverseProperty("StopTripCount")]
    public virtual Stop Stop { get; set; } = null!;
}
