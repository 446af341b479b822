/*
 * EF Core entity storing one typed string value, up to 100 characters, for a TariffValidity.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

[Index("TariffValidityId", "TariffPropertyTypeId", Name = "IX_TariffProperty_TariffValidityId_Type")]
public partial class TariffProperty
{
    [Key]
    public Guid TariffPropertyId { get; set; }

    /// <summary>
    /// The index on this column plus TariffPropertyTypeId serves lookups of a property type within
    /// one validity.
    /// </summary>
    public Guid TariffValidityId { get; set; }

    [StringLength(100)]
    public string Value { get; set; } = null!;

    public int TariffPropertyTypeId { get; set; }

    [ForeignKey("TariffValidityId")]
    [InverseProperty("TariffProperty")]
    public virtual TariffValidity TariffValidity { get; set; } = null!;
}
