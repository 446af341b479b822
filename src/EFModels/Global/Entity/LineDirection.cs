/*
 * Maps one direction of a line, stored as a byte, keyed by a Guid. It groups the direction's
 * network segments, ordered stops and trips, and is indexed by LineId for loading a line's
 * directions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

[Index("LineId", Name = "IX_LineDirection_LineId")]
public partial class LineDirection
{
    [Key]
    public Guid LineDirectionId { get; set; }

    public Guid LineId { get; set; }

    /// <summary>
    /// Direction is a byte with no enum or range check on this type.
    /// </summary>
    public byte Direction { get; set; }

    [ForeignKey("LineId")]
    [InverseProperty("LineDirection")]
    public virtual Line Line { get; set; }

    [InverseProperty("LineDirection")]
    public virtual ICollection<LineNetwork> LineNetwork { get; set; } = new List<LineNetwork>();

    /// <summary>
    /// Each of these collections is the inverse of a LineDirection navigation on the child entity
    /// and starts empty.
    /// </summary>
    [InverseProperty("LineDirection")]
    public virtual ICollection<LineStop> LineStop { get; set; } = new List<LineStop>();

    [InverseProperty("LineDirection")]
    public virtual ICollection<Trip> Trip { get; set; } = new List<Trip>();
}
