/*
 * EF Core entity for a kind of transport point, with an int key and a name of up to 255
 * characters; points refer to it by TransportPointTypeId.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

public partial class TransportPointType
{
    [Key]
    public int TransportPointTypeId { get; set; }

    [StringLength(255)]
    public string Name { get; set; }

    [InverseProperty("TransportPointType")]
    public virtual ICollection<TransportPoint> TransportPoint { get; set; } = new List<TransportPoint>();
}
