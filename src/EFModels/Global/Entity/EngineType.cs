/*
 * Lookup of engine types, each with a code of up to 20 characters, a name and a description,
 * referenced by vehicles.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

public partial class EngineType
{
    [Key]
    public int EngineTypeId { get; set; }

    [StringLength(20)]
    public string Code { get; set; }

    [StringLength(50)]
    public string Name { get; set; }

    [StringLength(255)]
    public string Description { get; set; }

    /// <summary>
    /// This is the inverse of the EngineType navigation on Vehicle and starts as an empty list.
    /// </summary>
    [InverseProperty("EngineType")]
    public virtual ICollection<Vehicle> Vehicle { get; set; } = new List<Vehicle>();
}
