/*
 * EF Core entity for a mode of transport with a byte key, so at most 256 ids, and a name and
 * description; lines refer to it by TransportTypeId.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

public partial class TransportType
{
    [Key]
    public byte TransportTypeId { get; set; }

    [StringLength(100)]
    public string Name { get; set; }

    [StringLength(400)]
    public string Description { get; set; }

    [InverseProperty("TransportType")]
    public virtual ICollection<Line> Line { get; set; } = new List<Line>();
}
