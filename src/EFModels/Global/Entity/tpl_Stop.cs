/*
 * EF Core entity for a stop row with names, place fields, a connection count, a Signification
 * value and Rail and Bus flags, keyed by SearchID and DBID together.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

[PrimaryKey("SearchID", "DBID")]
public partial class tpl_Stop
{
    /// <summary>
    /// Composite key: the same SearchID may repeat under different DBID values, but each pair is
    /// unique.
    /// </summary>
    [Key]
    public int SearchID { get; set; }

    [Key]
    public int DBID { get; set; }

    /// <summary>
    /// Nullable and with no navigation here; null means no parent id is set.
    /// </summary>
    public int? ParentID { get; set; }

    public int ConnectionCount { get; set; }

    [StringLength(250)]
    public string FullName { get; set; } = null!;

    [StringLength(100)]
    public string? Name1 { get; set; }

    public bool IsState { get; set; }

    public bool IsRegion { get; set; }

    public bool IsSubRegion { get; set; }

    [StringLength(40)]
    public string? State { get; set; }

    [StringLength(50)]
    public string Region { get; set; } = null!;

    [StringLength(50)]
    public string? SubRegion { get; set; }

    public float Signification { get; set; }

    public bool Rail { get; set; }

    public bool Bus { get; set; }

    [StringLength(100)]
    public string? Name2 { get; set; }

    [StringLength(100)]
    public string? Name3 { get; set; }

    [StringLength(50)]
    public string? Extension { get; set; }
}
