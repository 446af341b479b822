/*
 * EF Core entity for a tariff with its names, validity window and optional price list number and
 * currency. Its links to batches and price lists go through TariffValidity rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

public partial class Tariff
{
    [Key]
    public Guid TariffId { get; set; }

    public int TicketTypeId { get; set; }

    public int Number { get; set; }

    public int ExternalKey { get; set; }

    [StringLength(200)]
    public string Name { get; set; } = null!;

    [StringLength(100)]
    public string NameShort { get; set; } = null!;

    /// <summary>
    /// Stored as SQL Server datetime, which has a narrower range than DateTime, so dates before
    /// 1753, including default(DateTime), fail to save, and times round to about 3 ms.
    /// </summary>
    [Column(TypeName = "datetime")]
    public DateTime ValidFrom { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime ValidTo { get; set; }

    public int? PriceListNumber { get; set; }

    [StringLength(3)]
    public string? Currency { get; set; }

    [InverseProperty("Tariff")]
    public virtual ICollection<SpecialPrice> SpecialPrice { get; set; } = new List<SpecialPrice>();

    [InverseProperty("Tariff")]
    public virtual ICollection<TariffValidity> TariffValidity { get; set; } = new List<TariffValidity>();
}
