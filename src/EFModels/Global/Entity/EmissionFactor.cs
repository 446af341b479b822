/*
 * Named numeric factor with a description, a nullable value and a datetime change date. Key is
 * unique.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

[Index("Key", Name = "UQ__Emission__C41E0289171BFE65", IsUnique = true)]
public partial class EmissionFactor
{
    [Key]
    public int EmissionFactorId { get; set; }

    /// <summary>
    /// Key holds up to 500 characters. Its unique index makes a second row with the same Key fail
    /// when saving.
    /// </summary>
    [StringLength(500)]
    public string Key { get; set; }

    public string Description { get; set; }

    public double? Value { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime? ChangeDate { get; set; }
}
