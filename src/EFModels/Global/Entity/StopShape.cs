/*
 * EF Core entity for a shape stored against a pair of platforms within one timetable data batch.
 * Its points are held as StopShapePoint rows. Both platform keys are nullable, so either end may
 * be absent, and each has its own non-unique index so lookups by one end can seek.
 */
using System;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

[Index("PlatformFromId", Name = "IX_StopShape_PlatformFromId")]
[Index("PlatformToId", Name = "IX_StopShape_PlatformToId")]
public partial class StopShape
{
    [Key]
    public Guid StopShapeId { get; set; }

    public Guid? PlatformFromId { get; set; }

    public Guid? PlatformToId { get; set; }

    public DateOnly ValidFrom { get; set; }

    public DateOnly? ValidTo { get; set; }

    public byte Version { get; set; }

    public Guid TimeTableDataId { get; set; }

    [ForeignKey("PlatformFromId")]
    [InverseProperty("StopShapePlatformFrom")]
    public virtual Platform? PlatformFrom { get; set; }

    [ForeignKey("PlatformToId")]
    [InverseProperty("StopShapePlatformTo")]
    public virtual Platform? PlatformTo { get; set; }

    [ForeignKey("TimeTableDataId")]
    [InverseProperty("StopShape")]
    public virtual TimeTableData TimeTableData { get; set; } = null!;

    /// <summary>
    /// Points come back in no set order unless a query sorts them by StopShapePoint.Order.
    /// </summary>
    [InverseProperty("StopShape")]
    public virtual ICollection<StopShapePoint> StopShapePoint { get; set; } = new List<StopShapePoint>();
}
