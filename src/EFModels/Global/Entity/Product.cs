/*
 * Product row that must belong to a TariffValidity and a TariffType and may belong to a
 * TariffGroup and a CityTransport, since only those last two foreign keys are nullable. It also
 * holds plain numbers such as TariffNumber and TariffGroupNumber, and an optional age range.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable
namespace SOLNOZO.Timetable.EFModels.Global.Entity
{
    [Index("TariffValidityId", Name = "IX_Product_TariffValidityId")]
    public class Product
    {
        [Key]
        public Guid ProductId { get; set; }
        public Guid TariffValidityId { get; set; }
        public Guid? TariffGroupId { get; set; }
        /// <summary>
        /// TypeOfSales and NetworkId have no navigation in this class.
        /// </summary>
        public int TypeOfSales { get; set; }
        public int? NetworkId { get; set; }
        public int? CityTransportId { get; set; }
        public int? TariffGroupNumber { get; set; }
        public int TariffNumber { get; set; }
        public int TariffTypeId { get; set; }
        /// <summary>
        /// byte? limits each age bound to 0–255 and allows either one to be missing; nothing here
        /// checks that AgeFrom is not above AgeTo.
        /// </summary>
        public byte? AgeFrom { get; set; }
        public byte? AgeTo { get; set; }

        [ForeignKey("CityTransportId")]
        [InverseProperty("Product")]
        public virtual CityTransport CityTransport { get; set; }
        [ForeignKey("TariffGroupId")]
        [InverseProperty("Product")]
        public virtual TariffGroup TariffGroup { get; set; }
        [ForeignKey("TariffTypeId")]
        [InverseProperty("Product")]
        public virtual TariffType TariffType { get; set; }
        [ForeignKey("TariffValidityId")]
        [InverseProperty("Product")]
        public virtual TariffValidity TariffValidity { get; set; }
    }
}
