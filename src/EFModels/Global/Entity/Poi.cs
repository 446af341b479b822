/*
 * Point-of-interest row tied to one TransportPoint and one PoiType; both are required because
 * their key properties are not nullable. It carries contact text, a disabled flag, optional
 * capacity figures and a single optional Price, while PoiPrice rows hold amounts per unit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable
namespace SOLNOZO.Timetable.EFModels.Global.Entity
{
    [Index("TransportPointId", Name = "IX_Poi_TransportPointId")]
    public class Poi
    {
        [Key]
        public Guid PoiId { get; set; }
        public string Description { get; set; }
        [StringLength(300)]
        public string Address { get; set; }
        [StringLength(50)]
        public string Phone { get; set; }
        [StringLength(300)]
        public string Web { get; set; }
        public bool Disabled { get; set; }
        /// <summary>
        /// This is a float, unlike the decimal Amount in PoiPrice, so values here are approximate.
        /// </summary>
        public float? Price { get; set; }
        public string Area { get; set; }
        public int PoiTypeId { get; set; }
        public Guid TransportPointId { get; set; }
        /// <summary>
        /// Both capacities are optional and independent; nothing in this class ties
        /// AvailableCapacity to Capacity.
        /// </summary>
        public int? Capacity { get; set; }
        public int? AvailableCapacity { get; set; }

        [ForeignKey("PoiTypeId")]
        [InverseProperty("Poi")]
        public virtual PoiType PoiType { get; set; }
        [ForeignKey("TransportPointId")]
        [InverseProperty("Poi")]
        public virtual TransportPoint TransportPoint { get; set; }
        [InverseProperty("Poi")]
        public virtual ICollection<PoiPrice> PoiPrice { get; set; } = new List<PoiPrice>();
    }
}
