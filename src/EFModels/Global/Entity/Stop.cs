/*
 * Stop row attached to one TransportPoint, and optionally to a SubZone and a StopType because
 * those keys are nullable. Many other rows point at it: line stops, special prices, guaranteed
 * connections, trip counts, tpl_TripStop rows and stop groups. Where one class has two foreign
 * keys to Stop, as GuaranteedConnection and SpecialPrice do, separate collections with
 * InverseProperty keep the inbound and outbound (or from and to) sides apart.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable
namespace SOLNOZO.Timetable.EFModels.Global.Entity
{
    [Index("TransportPointId", Name = "IX_Stop_TransportPointId")]
    public class Stop
    {
        [Key]
        public Guid StopId { get; set; }
        public Guid? SubZoneId { get; set; }
        public byte? StopTypeId { get; set; }
        public bool Seasonal { get; set; }
        public Guid TransportPointId { get; set; }
        public float? Significance { get; set; }
        /// <summary>
        /// A nullable count kept on the row itself; StopTripCount rows are a separate collection,
        /// and nothing here keeps the two in step.
        /// </summary>
        public int? TripCount { get; set; }

        [ForeignKey("StopTypeId")]
        [InverseProperty("Stop")]
        public virtual StopType StopType { get; set; }
        [ForeignKey("SubZoneId")]
        [InverseProperty("Stop")]
        public virtual SubZone SubZone { get; set; }
        [ForeignKey("TransportPointId")]
        [InverseProperty("Stop")]
        public virtual TransportPoint TransportPoint { get; set; }
        /// <summary>
        /// Paired with StopIdInboundNavigation on GuaranteedConnection; the next collection takes
        /// the outbound side.
        /// </summary>
        [InverseProperty("StopIdInboundNavigation")]
        public virtual ICollection<GuaranteedConnection> GuaranteedConnectionStopIdInboundNavigation { get; set; } = new List<GuaranteedConnection>();
        [InverseProperty("StopIdOutboundNavigation")]
        public virtual ICollection<GuaranteedConnection> GuaranteedConnectionStopIdOutboundNavigation { get; set; } = new List<GuaranteedConnection>();
        [InverseProperty("Stop")]
        public virtual ICollection<LineStop> LineStop { get; set; } = new List<LineStop>();
        [InverseProperty("StopFromNavigation")]
        public virtual ICollection<SpecialPrice> SpecialPriceStopFromNavigation { get; set; } = new List<SpecialPrice>();
        [InverseProperty("StopToNavigation")]
        public virtual ICollection<SpecialPrice> SpecialPriceStopToNavigation { get; set; } = new List<SpecialPrice>();
        [InverseProperty("Stop")]
        public virtual ICollection<StopTripCount> StopTripCount { get; set; } = new List<StopTripCount>();
        [InverseProperty("Stop")]
        public virtual ICollection<tpl_TripStop> tpl_TripStop { get; set; } = new List<tpl_TripStop>();
        /// <summary>
        /// Both this and StopGroup.Stop are collections, so a stop can belong to many groups and a
        /// group can hold many stops.
        /// </summary>
        [ForeignKey("StopId")]
        [InverseProperty("Stop")]
        public virtual ICollection<StopGroup> StopGroup { get; set; } = new List<StopGroup>();
    }
}
