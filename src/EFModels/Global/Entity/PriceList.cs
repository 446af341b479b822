/*
 * Price list row bound to one TariffData and one CityTransport, both required because their key
 * properties are non-nullable. SpecialPrice, TariffArea, TariffValidity and ZoneRoute rows point
 * back to it through their PriceList navigation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable
namespace SOLNOZO.Timetable.EFModels.Global.Entity
{
    public class PriceList
    {
        [Key]
        public Guid PriceListId { get; set; }
        public Guid TariffDataId { get; set; }
        /// <summary>
        /// A plain int with no navigation or foreign key attribute, so no relationship to Network
        /// is declared for it here.
        /// </summary>
        public int NetworkId { get; set; }
        public int CityTransportId { get; set; }
        public int Number { get; set; }
        [StringLength(200)]
        public string Name { get; set; }
        /// <summary>
        /// Also a plain int; this class declares no link to PriceListType.
        /// </summary>
        public int Type { get; set; }

        [ForeignKey("CityTransportId")]
        [InverseProperty("PriceList")]
        public virtual CityTransport CityTransport { get; set; }
        [ForeignKey("TariffDataId")]
        [InverseProperty("PriceList")]
        public virtual TariffData TariffData { get; set; }
        [InverseProperty("PriceList")]
        public virtual ICollection<SpecialPrice> SpecialPrice { get; set; } = new List<SpecialPrice>();
        [InverseProperty("PriceList")]
        public virtual ICollection<TariffArea> TariffArea { get; set; } = new List<TariffArea>();
        [InverseProperty("PriceList")]
        public virtual ICollection<TariffValidity> TariffValidity { get; set; } = new List<TariffValidity>();
        [InverseProperty("PriceList")]
        public virtual ICollection<ZoneRoute> ZoneRoute { get; set; } = new List<ZoneRoute>();
    }
}
