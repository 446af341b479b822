/*
 * Keyless EF Core type repeating the columns of TimeTableData up to State, used for reading result
 * rows.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

[Microsoft.EntityFrameworkCore.Keyless]
public partial class TimeTableDataSet
{
    /// <summary>
    /// Without a key, EF Core tracks no changes, so these rows cannot be saved back, and nothing
    /// stops the same id from appearing twice.
    /// </summary>
    public Guid TimeTableDataId { get; set; }

    public Guid AgencyId { get; set; }

    public int AgencyNumber { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime Created { get; set; }

    [StringLength(50)]
    public string BatchNumber { get; set; } = null!;

    [Column(TypeName = "datetime")]
    public DateTime ValidFrom { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime ValidTo { get; set; }

    public DateOnly? DataValidFrom { get; set; }

    public DateOnly? DataValidTo { get; set; }

    public int? State { get; set; }
}
