/*
 * EF Core entity for one coordinate of a StopShape, tied to its owner through StopShapeId.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;
public partial class StopShapePoint
{
    [Key]
    public Guid StopShapePointId { get; set; }

    public Guid StopShapeId { get; set; }

    public short Order { get; set; }

    /// <summary>
    /// decimal(9, 6) keeps six decimal places and three whole digits, so stored values lie within
    /// ±999.999999.
    /// </summary>
    [Column(TypeName = "decimal(9, 6)")]
    public decimal Latitude { get; set; }

    [Column(TypeName = "decimal(9, 6)")]
    public decimal Longitude { get; set; }

    [ForeignKey("StopShapeId")]
    [InverseProperty("StopShapePoint")]
    public virtual StopShape StopShape { get; set; } = null!;
}
