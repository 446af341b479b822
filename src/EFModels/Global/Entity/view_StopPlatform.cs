/*
 * Keyless EF Core entity for rows of a stop and platform view: names, including the column Expr3,
 * the platform number, and the external keys of platform and stop.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

[Keyless]
public partial class view_StopPlatform
{
    [StringLength(255)]
    public string Expr3 { get; set; }

    [StringLength(255)]
    public string Name { get; set; }

    [StringLength(10)]
    public string Number { get; set; }

    [StringLength(50)]
    public string PlatformExternalKey { get; set; }

    [StringLength(50)]
    public string StopExternalKey { get; set; }
}
