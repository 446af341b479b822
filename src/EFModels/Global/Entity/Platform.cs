/*
 * Platform row belonging to one TransportPoint, whose id is indexed for lookups by transport
 * point. PlatformZone, TripStop and StopShape rows refer to platforms.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable
namespace SOLNOZO.Timetable.EFModels.Global.Entity
{
    [Index("TransportPointId", Name = "IX_Platform_TransportPointId")]
    public class Platform
    {
        [Key]
        public Guid PlatformId { get; set; }
        /// <summary>
        /// Stored as text of at most 10 characters, so values sort and compare as strings rather
        /// than numbers.
        /// </summary>
        [StringLength(10)]
        public string Number { get; set; }
        public Guid TransportPointId { get; set; }
        public bool Used { get; set; }
        public string Message { get; set; }

        [ForeignKey("TransportPointId")]
        [InverseProperty("Platform")]
        public virtual TransportPoint TransportPoint { get; set; }
        [InverseProperty("Platform")]
        public virtual ICollection<PlatformZone> PlatformZone { get; set; } = new List<PlatformZone>();
        /// <summary>
        /// StopShape points at a platform twice, so there are two collections, and InverseProperty
        /// tells EF which pairs with PlatformFrom and which with PlatformTo; without it the mapping
        /// is ambiguous.
        /// </summary>
        [InverseProperty("PlatformFrom")]
        public virtual ICollection<StopShape> StopShapePlatformFrom { get; set; } = new List<StopShape>();
        [InverseProperty("PlatformTo")]
        public virtual ICollection<StopShape> StopShapePlatformTo { get; set; } = new List<StopShape>();
        [InverseProperty("Platform")]
        public virtual ICollection<TripStop> TripStop { get; set; } = new List<TripStop>();
    }
}
