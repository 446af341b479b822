/*
 * Named group of stops with an optional connection count and ExternalKey. Its Stop collection is
 * the other side of Stop.StopGroup, so groups and stops relate many to many.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable
namespace SOLNOZO.Timetable.EFModels.Global.Entity
{
    public class StopGroup
    {
        [Key]
        public Guid StopGroupId { get; set; }
        [StringLength(200)]
        public string Name { get; set; }
        public int? NumberOfConnections { get; set; }
        public int? ExternalKey { get; set; }

        [ForeignKey("StopGroupId")]
        [InverseProperty("StopGroup")]
        public virtual ICollection<Stop> Stop { get; set; } = new List<Stop>();
    }
}
