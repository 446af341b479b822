/*
 * Lookup row for line types with a byte key, so ids range from 0 to 255. Names are capped at 100
 * characters and descriptions at 400, and the Line collection holds the lines of this type.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable
namespace SOLNOZO.Timetable.EFModels.Global.Entity
{
    public class LineType
    {
        [Key]
        public byte LineTypeId { get; set; }
        [StringLength(100)]
        public string Name { get; set; }
        [StringLength(400)]
        public string Description { get; set; }

        [InverseProperty("LineType")]
        public virtual ICollection<Line> Line { get; set; } = new List<Line>();
    }
}
