/*
 * EF Core entity for one imported timetable batch of an agency. Lines, vehicles, trip calendars,
 * guaranteed connections, stop shapes and zones refer to it through TimeTableDataId. It carries
 * two date pairs: ValidFrom and ValidTo are required datetime columns, while DataValidFrom and
 * DataValidTo are nullable DateOnly values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;
public partial class TimeTableData
{
    [Key]
    public Guid TimeTableDataId { get; set; }

    public Guid AgencyId { get; set; }

    public int AgencyNumber { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime Created { get; set; }

    /// <summary>
    /// Here the batch number is a string of up to 50 characters, unlike the int in TariffData.
    /// </summary>
    [StringLength(50)]
    public string BatchNumber { get; set; } = null!;

    [Column(TypeName = "datetime")]
    public DateTime ValidFrom { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime ValidTo { get; set; }

    public DateOnly? DataValidFrom { get; set; }

    public DateOnly? DataValidTo { get; set; }

    public int? State { get; set; }

    public byte ChangeChecking { get; set; }

    /// <summary>
    /// Required and stored as SQL Server datetime, so it must be set before saving, because
    /// default(DateTime) falls below that type's range.
    /// </summary>
    [Column(TypeName = "datetime")]
    public DateTime LastModified { get; set; }

    [ForeignKey("AgencyId")]
    [InverseProperty("TimeTableData")]
    public virtual Agency Agency { get; set; } = null!;

    [InverseProperty("TimeTableData")]
    public virtual ICollection<GuaranteedConnection> GuaranteedConnection { get; set; } = new List<GuaranteedConnection>();

    [InverseProperty("TimeTableData")]
    public virtual ICollection<Line> Line { get; set; } = new List<Line>();

    [InverseProperty("TimeTableData")]
    public virtual ICollection<StopShape> StopShape { get; set; } = new List<StopShape>();

    [InverseProperty("TimeTableData")]
    public virtual ICollection<TripCalendar> TripCalendar { get; set; } = new List<TripCalendar>();

    [InverseProperty("TimeTableData")]
    public virtual ICollection<Vehicle> Vehicle { get; set; } = new List<Vehicle>();

    /// <summary>
    /// On a collection, ForeignKey names the property on the dependent, so Zone must carry
    /// TimeTableDataId.
    /// </summary>
    [ForeignKey("TimeTableDataId")]
    [InverseProperty("TimeTableData")]
    public virtual ICollection<Zone> Zone { get; set; } = new List<Zone>();
}
