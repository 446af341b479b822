/*
 * Price table row under one TariffValidity, indexed by that id, that groups TariffAreaPrice rows.
 * DayOfWeekId, PartOfDayId, PaymentTypeId and LoyalityTypeId are plain ints with no navigations
 * here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable
namespace SOLNOZO.Timetable.EFModels.Global.Entity
{
    [Index("TariffValidityId", Name = "IX_PriceTable_TariffValidityId")]
    public class PriceTable
    {
        [Key]
        public Guid PriceTableId { get; set; }
        public Guid TariffValidityId { get; set; }
        public int DayOfWeekId { get; set; }
        public int PartOfDayId { get; set; }
        public int PaymentTypeId { get; set; }
        public int LoyalityTypeId { get; set; }
        /// <summary>
        /// TimeFrom and TimeTo are plain ints whose unit this class does not fix, so code that
        /// reads and writes them must agree on it.
        /// </summary>
        public int TimeFrom { get; set; }
        public int TimeTo { get; set; }

        [ForeignKey("TariffValidityId")]
        [InverseProperty("PriceTable")]
        public virtual TariffValidity TariffValidity { get; set; }
        [InverseProperty("PriceTable")]
        public virtual ICollection<TariffAreaPrice> TariffAreaPrice { get; set; } = new List<TariffAreaPrice>();
    }
}
