/*
 * EF Core entity for a numbered, named group of Product rows inside one TariffData batch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;
public partial class TariffGroup
{
    [Key]
    public Guid TariffGroupId { get; set; }

    /// <summary>
    /// Required: each group belongs to one batch, and that batch lists it in its TariffGroup
    /// collection.
    /// </summary>
    public Guid TariffDataId { get; set; }

    public int Number { get; set; }

    [StringLength(100)]
    public string Name { get; set; } = null!;

    [ForeignKey("TariffDataId")]
    [InverseProperty("TariffGroup")]
    public virtual TariffData TariffData { get; set; } = null!;

    [InverseProperty("TariffGroup")]
    public virtual ICollection<Product> Product { get; set; } = new List<Product>();
}
