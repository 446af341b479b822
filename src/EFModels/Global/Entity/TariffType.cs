/*
 * EF Core lookup entity with an int key and an optional name, referenced by Product rows through
 * TariffType.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

public partial class TariffType
{
    [Key]
    public int TariffTypeId { get; set; }

    [StringLength(100)]
    public string? Name { get; set; }

    [InverseProperty("TariffType")]
    public virtual ICollection<Product> Product { get; set; } = new List<Product>();
}
