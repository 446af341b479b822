/*
 * EF Core entity holding a name and a short name of a TariffValidity for one LanguageId.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;
public partial class TariffLanguage
{
    [Key]
    public Guid TariffLanguageId { get; set; }

    public Guid TariffValidityId { get; set; }

    [StringLength(200)]
    public string Name { get; set; } = null!;

    [StringLength(100)]
    public string NameShort { get; set; } = null!;

    /// <summary>
    /// Only TariffValidityId has a navigation here; LanguageId is a plain value column.
    /// </summary>
    public int LanguageId { get; set; }

    [ForeignKey("TariffValidityId")]
    [InverseProperty("TariffLanguage")]
    public virtual TariffValidity TariffValidity { get; set; } = null!;
}
