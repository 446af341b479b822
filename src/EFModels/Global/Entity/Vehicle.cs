/*
 * EF Core entity for a vehicle of one timetable data set: a licence of up to 20 characters, an
 * optional EngineType and a required TimeTableData, each linked by its id column.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

public partial class Vehicle
{
    [Key]
    public int VehicleId { get; set; }

    [StringLength(20)]
    public string Licence { get; set; }

    public int? EngineTypeId { get; set; }

    public Guid TimeTableDataId { get; set; }

    [ForeignKey("EngineTypeId")]
    [InverseProperty("Vehicle")]
    public virtual EngineType EngineType { get; set; }

    [ForeignKey("TimeTableDataId")]
    [InverseProperty("Vehicle")]
    public virtual TimeTableData TimeTableData { get; set; }
}
