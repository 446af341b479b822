/*
 * Links one Platform to one Zone through two required Guid keys, and ZoneId has its own index for
 * lookups from the zone side. No unique index is declared on the pair, so the same platform and
 * zone can be linked in more than one row.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable
namespace SOLNOZO.Timetable.EFModels.Global.Entity
{
    [Index("ZoneId", Name = "NonClusteredIndex-20260709-184533")]
    public class PlatformZone
    {
        [Key]
        public Guid PlatformZoneId { get; set; }
        public Guid PlatformId { get; set; }
        public Guid ZoneId { get; set; }

        [ForeignKey("PlatformId")]
        [InverseProperty("PlatformZone")]
        public virtual Platform Platform { get; set; }
        [ForeignKey("ZoneId")]
        [InverseProperty("PlatformZone")]
        public virtual Zone Zone { get; set; }
    }
}
