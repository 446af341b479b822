/*
 * Network row that Line, LineNetwork and Zone rows point at. Lines can be reached both through the
 * direct Line collection and through LineNetwork rows. ExternalKey is optional and has no index
 * declared here.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable
namespace SOLNOZO.Timetable.EFModels.Global.Entity
{
    public class Network
    {
        [Key]
        public int NetworkId { get; set; }
        [StringLength(255)]
        public string Name { get; set; }
        public int? ExternalKey { get; set; }

        [InverseProperty("Network")]
        public virtual ICollection<Line> Line { get; set; } = new List<Line>();
        [InverseProperty("Network")]
        public virtual ICollection<LineNetwork> LineNetwork { get; set; } = new List<LineNetwork>();
        [InverseProperty("Network")]
        public virtual ICollection<Zone> Zone { get; set; } = new List<Zone>();
    }
}
