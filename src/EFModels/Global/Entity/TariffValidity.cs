/*
 * EF Core entity joining a Tariff to the TariffData batch it appears in and, optionally, to a
 * PriceList. Price tables, products, per-language names and properties hang from it. Each of its
 * three foreign keys has its own single-column index, so lookups from any side can seek.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

[Index("PriceListId", Name = "IX_TariffValidity_PriceListId")]
[Index("TariffDataId", Name = "IX_TariffValidity_TariffDataId")]
[Index("TariffId", Name = "IX_TariffValidity_TariffId")]
public partial class TariffValidity
{
    [Key]
    public Guid TariffValidityId { get; set; }

    public Guid TariffDataId { get; set; }

    /// <summary>
    /// Required: Tariff.TariffValidity lists each row that carries that tariff's key.
    /// </summary>
    public Guid TariffId { get; set; }

    /// <summary>
    /// Nullable, so a validity may exist with no price list; the PriceList navigation is then null.
    /// </summary>
    public Guid? PriceListId { get; set; }

    [ForeignKey("PriceListId")]
    [InverseProperty("TariffValidity")]
    public virtual PriceList? PriceList { get; set; }

    [ForeignKey("TariffId")]
    [InverseProperty("TariffValidity")]
    public virtual Tariff Tariff { get; set; } = null!;

    [ForeignKey("TariffDataId")]
    [InverseProperty("TariffValidity")]
    public virtual TariffData TariffData { get; set; } = null!;

    [InverseProperty("TariffValidity")]
    public virtual ICollection<PriceTable> PriceTable { get; set; } = new List<PriceTable>();

    [InverseProperty("TariffValidity")]
    public virtual ICollection<Product> Product { get; set; } = new List<Product>();

    [InverseProperty("TariffValidity")]
    public virtual ICollection<TariffLanguage> TariffLanguage { get; set; } = new List<TariffLanguage>();

    [InverseProperty("TariffValidity")]
    public virtual ICollection<TariffProperty> TariffProperty { get; set; } = new List<TariffProperty>();
}
