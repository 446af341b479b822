/*
 * EF Core entity for a validity time of one TariffArea, holding only its key and the required
 * TariffAreaId that links it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

public partial class ValidityTime
{
    [Key]
    public Guid ValidityTimeId { get; set; }

    public Guid TariffAreaId { get; set; }

    [ForeignKey("TariffAreaId")]
    [InverseProperty("ValidityTime")]
    public virtual TariffArea TariffArea { get; set; }
}
