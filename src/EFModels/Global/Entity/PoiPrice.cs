/*
 * Price of one Poi per unit, keyed by the pair PoiId and Unit, so a POI has at most one amount for
 * each unit string.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable
namespace SOLNOZO.Timetable.EFModels.Global.Entity
{
    [PrimaryKey("PoiId", "Unit")]
    public class PoiPrice
    {
        [Key]
        public Guid PoiId { get; set; }
        [Key]
        [StringLength(50)]
        public string Unit { get; set; }
        /// <summary>
        /// decimal(8, 2) allows values up to 999999.99, with two places after the point.
        /// </summary>
        [Column(TypeName = "decimal(8, 2)")]
        public decimal Amount { get; set; }

        [ForeignKey("PoiId")]
        [InverseProperty("PoiPrice")]
        public virtual Poi Poi { get; set; }
    }
}
