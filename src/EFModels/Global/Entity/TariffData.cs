/*
 * EF Core entity for one imported tariff batch of an agency. PriceList, TariffGroup,
 * TariffValidity, ZoneRoute, ZoneUnitCount and CommonProperty rows hang from it through
 * TariffDataId. The index orders AgencyNumber, then ValidFrom, then ValidTo, so a search by agency
 * number and date range can seek on it, but a filter on dates alone cannot.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

[Index("AgencyNumber", "ValidFrom", "ValidTo", Name = "IX_TariffData_AgencyNumber_Validity")]
public partial class TariffData
{
    [Key]
    public Guid TariffDataId { get; set; }

    /// <summary>
    /// The index uses AgencyNumber rather than this key, so agency searches must filter on
    /// AgencyNumber to use it.
    /// </summary>
    public Guid AgencyId { get; set; }

    public int AgencyNumber { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime Created { get; set; }

    public int BatchNumber { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime ValidFrom { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime ValidTo { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime Imported { get; set; }

    /// <summary>
    /// Unlike Created and Imported, both export fields are nullable and may be left unset.
    /// </summary>
    [Column(TypeName = "datetime")]
    public DateTime? ExportADS { get; set; }

    public short? ExportStatus { get; set; }

    [ForeignKey("AgencyId")]
    [InverseProperty("TariffData")]
    public virtual Agency Agency { get; set; } = null!;

    [InverseProperty("TariffData")]
    public virtual ICollection<CommonProperty> CommonProperty { get; set; } = new List<CommonProperty>();

    [InverseProperty("TariffData")]
    public virtual ICollection<PriceList> PriceList { get; set; } = new List<PriceList>();

    [InverseProperty("TariffData")]
    public virtual ICollection<TariffGroup> TariffGroup { get; set; } = new List<TariffGroup>();

    [InverseProperty("TariffData")]
    public virtual ICollection<TariffValidity> TariffValidity { get; set; } = new List<TariffValidity>();

    [InverseProperty("TariffData")]
    public virtual ICollection<ZoneRoute> ZoneRoute { get; set; } = new List<ZoneRoute>();

    [InverseProperty("TariffData")]
    public virtual ICollection<ZoneUnitCount> ZoneUnitCount { get; set; } = new List<ZoneUnitCount>();
}
