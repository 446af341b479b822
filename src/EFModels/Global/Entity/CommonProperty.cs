/*
 * Stores one string value of up to 200 characters for a TariffData row, tagged with an int type
 * id. That type id has no navigation here.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

public partial class CommonProperty
{
    [Key]
    public Guid CommonPropertyId { get; set; }

    public Guid TariffDataId { get; set; }

    [StringLength(200)]
    public string Value { get; set; }

    /// <summary>
    /// The property name, spelled as it stands, is also the column name, so renaming it changes the
    /// mapping.
    /// </summary>
    public int CommponPropertyTypeId { get; set; }

    [ForeignKey("TariffDataId")]
    [InverseProperty("CommonProperty")]
    public virtual TariffData TariffData { get; set; }
}
