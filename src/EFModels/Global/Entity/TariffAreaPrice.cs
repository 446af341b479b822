/*
 * EF Core entity giving the price of one TariffArea within one PriceTable.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

[Index("TariffAreaId", "PriceTableId", Name = "IX_TariffAreaPrice_TariffAreaId_PriceTableId")]
public partial class TariffAreaPrice
{
    [Key]
    public Guid TariffAreaPriceId { get; set; }

    public int TariffAreaNumber { get; set; }

    public Guid PriceTableId { get; set; }

    /// <summary>
    /// The composite index leads with this column, so queries by area alone, or by area and price
    /// table together, can use it.
    /// </summary>
    public Guid TariffAreaId { get; set; }

    /// <summary>
    /// SQL Server money keeps four decimal places.
    /// </summary>
    [Column(TypeName = "money")]
    public decimal Price { get; set; }

    [ForeignKey("PriceTableId")]
    [InverseProperty("TariffAreaPrice")]
    public virtual PriceTable PriceTable { get; set; } = null!;

    [ForeignKey("TariffAreaId")]
    [InverseProperty("TariffAreaPrice")]
    public virtual TariffArea TariffArea { get; set; } = null!;
}
