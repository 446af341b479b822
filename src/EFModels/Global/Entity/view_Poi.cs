/*
 * Keyless EF Core entity for rows of a POI view: address, phone and web strings and an optional
 * change time; keyless rows are read but never tracked or saved.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

[Keyless]
public partial class view_Poi
{
    [StringLength(300)]
    public string Address { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime? Changed { get; set; }

    [StringLength(50)]
    public string Phone { get; set; }

    [StringLength(300)]
    public string Web { get; set; }
}
