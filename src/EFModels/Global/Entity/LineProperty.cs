/*
 * Holds name/value pairs for a Line. The composite key (LineId, Name) allows each name at most
 * once per line. Value has no length limit.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

[PrimaryKey("LineId", "Name")]
public partial class LineProperty
{
    [Key]
    public Guid LineId { get; set; }

    /// <summary>
    /// As part of the key, Name is required, so a null name cannot be saved.
    /// </summary>
    [Key]
    [StringLength(50)]
    public string Name { get; set; }

    public string Value { get; set; }

    [ForeignKey("LineId")]
    [InverseProperty("LineProperty")]
    public virtual Line Line { get; set; }
}
