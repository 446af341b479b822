/*
 * Keyless EF Core entity mapped to table "1tempZony"; because it has no key, EF can query it but
 * cannot track or save changes to it. All its columns are nullable.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

[Keyless]
[Table("1tempZony")]
public class _1tempZony
{
    [StringLength(50)]
    public string ExternalKey { get; set; }

    public int? ZoneNumber { get; set; }

    [StringLength(50)]
    public string Name { get; set; }

    public int? ZooneID { get; set; }
}
