/*
 * EF Core entity for a numbered area of a PriceList, optionally tied to a Zone. Its prices per
 * price table are held in TariffAreaPrice, and SpecialPrice and ValidityTime rows also refer to
 * it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

[Index("PriceListId", Name = "IX_TariffArea_PriceListId")]
public partial class TariffArea
{
    [Key]
    public Guid TariffAreaId { get; set; }

    /// <summary>
    /// Required, and indexed so that the areas of one price list are found without a table scan.
    /// </summary>
    public Guid PriceListId { get; set; }

    /// <summary>
    /// Null leaves the area with no Zone, and the Zone navigation is then null too.
    /// </summary>
    public Guid? ZoneId { get; set; }

    public int Number { get; set; }

    [StringLength(200)]
    public string Name { get; set; } = null!;

    public int UnitCountTo { get; set; }

    public int AreaFrom { get; set; }

    public int? CityZoneNumber { get; set; }

    [ForeignKey("PriceListId")]
    [InverseProperty("TariffArea")]
    public virtual PriceList PriceList { get; set; } = null!;

    [ForeignKey("ZoneId")]
    [InverseProperty("TariffArea")]
    public virtual Zone? Zone { get; set; }

    [InverseProperty("TariffArea")]
    public virtual ICollection<SpecialPrice> SpecialPrice { get; set; } = new List<SpecialPrice>();

    [InverseProperty("TariffArea")]
    public virtual ICollection<TariffAreaPrice> TariffAreaPrice { get; set; } = new List<TariffAreaPrice>();

    [InverseProperty("TariffArea")]
    public virtual ICollection<ValidityTime> ValidityTime { get; set; } = new List<ValidityTime>();
}
