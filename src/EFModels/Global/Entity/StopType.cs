/*
 * EF Core lookup entity naming a stop type, referenced by Stop rows through StopType.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;
public partial class StopType
{
    /// <summary>
    /// A byte key limits the table to ids 0 through 255.
    /// </summary>
    [Key]
    public byte StopTypeId { get; set; }

    [StringLength(100)]
    public string Name { get; set; } = null!;

    [StringLength(400)]
    public string Description { get; set; } = null!;

    [StringLength(200)]
    public string BitMaskDescription { get; set; } = null!;

    [InverseProperty("StopType")]
    public virtual ICollection<Stop> Stop { get; set; } = new List<Stop>();
}
