/*
 * Maps one line within a TimeTableData import. It has a numeric and a text number, a name, a
 * DateOnly validity range and an external key, and it is required to have a line type, a transport
 * type and the timetable. The network is optional. Its directions and name/value properties hang
 * off it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

[Index("TimeTableDataId", Name = "IX_Line_TimeTableDataId")]
[Index("ExternalKey", "TimeTableDataId", Name = "UQ_Line_ExternalKey", IsUnique = true)]
public partial class Line
{
    [Key]
    public Guid LineId { get; set; }

    public int Number { get; set; }

    /// <summary>
    /// NumberText is a separate text column of up to 10 characters, and nothing here keeps it in
    /// step with Number.
    /// </summary>
    [StringLength(10)]
    public string NumberText { get; set; }

    [StringLength(200)]
    public string Name { get; set; }

    public DateOnly ValidFrom { get; set; }

    /// <summary>
    /// ValidFrom is required, while ValidTo can be null.
    /// </summary>
    public DateOnly? ValidTo { get; set; }

    /// <summary>
    /// 36 is the length of a Guid in hyphenated text form, which is 32 hex digits plus 4 hyphens.
    /// </summary>
    [StringLength(36)]
    public string ExternalKey { get; set; }

    /// <summary>
    /// LineTypeId and TransportTypeId are non-nullable byte foreign keys, so both relationships are
    /// required.
    /// </summary>
    public byte LineTypeId { get; set; }

    public int? NetworkId { get; set; }

    public Guid TimeTableDataId { get; set; }

    public byte TransportTypeId { get; set; }

    /// <summary>
    /// CityTransportId is a nullable int with no navigation declared here.
    /// </summary>
    public int? CityTransportId { get; set; }

    [ForeignKey("LineTypeId")]
    [InverseProperty("Line")]
    public virtual LineType LineType { get; set; }

    [ForeignKey("NetworkId")]
    [InverseProperty("Line")]
    public virtual Network Network { get; set; }

    [InverseProperty("Line")]
    public virtual ICollection<LineDirection> LineDirection { get; set; } = new List<LineDirection>();

    [InverseProperty("Line")]
    public virtual ICollection<LineProperty> LineProperty { get; set; } = new List<LineProperty>();

    [ForeignKey("TimeTableDataId")]
    [InverseProperty("Line")]
    public virtual TimeTableData TimeTableData { get; set; }

    [ForeignKey("TransportTypeId")]
    [InverseProperty("Line")]
    public virtual TransportType TransportType { get; set; }
}
