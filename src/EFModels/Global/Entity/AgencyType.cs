/*
 * Lookup table of agency types referenced by Agency.Type, with a name and description up to 100
 * and 255 characters.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

public partial class AgencyType
{
    [Key]
    public int AgencyTypeId { get; set; }

    [StringLength(100)]
    public string Name { get; set; }

    [StringLength(255)]
    public string Description { get; set; }

    /// <summary>
    /// This is the inverse of Agency.TypeNavigation and is filled by EF with the agencies that are
    /// included or tracked.
    /// </summary>
    [InverseProperty("TypeNavigation")]
    public virtual ICollection<Agency> Agency { get; set; } = new List<Agency>();
}
