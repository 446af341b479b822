/*
 * Special price for a segment between two stops under one price list, tariff area and tariff. Each
 * link is stored twice: once as a Guid foreign key with a navigation, and once as a plain int such
 * as StopFrom or TariffAreaNumber. Nothing in this class keeps the two in step.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable
namespace SOLNOZO.Timetable.EFModels.Global.Entity
{
    /// <summary>
    /// Only the two stop keys get named indexes here.
    /// </summary>
    [Index("StopFromId", Name = "IX_SpecialPrice_StopFrom")]
    [Index("StopToId", Name = "IX_SpecialPrice_StopTo")]
    public class SpecialPrice
    {
        [Key]
        public Guid SpecialPriceId { get; set; }
        public int LineNumber { get; set; }
        public int TripNumber { get; set; }
        public Guid PriceListId { get; set; }
        public Guid TariffAreaId { get; set; }
        public int TariffAreaNumber { get; set; }
        public Guid TariffId { get; set; }
        public int TariffNumber { get; set; }
        public Guid StopFromId { get; set; }
        public int StopFrom { get; set; }
        public Guid StopToId { get; set; }
        public int StopTo { get; set; }
        /// <summary>
        /// StopOrderFrom and StopOrderTo are plain ints; this class declares no link to
        /// LineStop.StopOrder.
        /// </summary>
        public int StopOrderFrom { get; set; }
        public int StopOrderTo { get; set; }

        [ForeignKey("PriceListId")]
        [InverseProperty("SpecialPrice")]
        public virtual PriceList PriceList { get; set; }
        /// <summary>
        /// Two navigations point at Stop, so InverseProperty pairs each with its own collection on
        /// Stop; without it EF cannot tell the two relationships apart.
        /// </summary>
        [ForeignKey("StopFromId")]
        [InverseProperty("SpecialPriceStopFromNavigation")]
        public virtual Stop StopFromNavigation { get; set; }
        [ForeignKey("StopToId")]
        [InverseProperty("SpecialPriceStopToNavigation")]
        public virtual Stop StopToNavigation { get; set; }
        [ForeignKey("TariffId")]
        [InverseProperty("SpecialPrice")]
        public virtual Tariff Tariff { get; set; }
        [ForeignKey("TariffAreaId")]
        [InverseProperty("SpecialPrice")]
        public virtual TariffArea TariffArea { get; set; }
    }
}
