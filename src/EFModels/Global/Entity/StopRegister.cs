/*
 * Register entry for a stop with up to three 50-character names, an urban name, a district and a
 * state. It holds optional city transport and municipality ids without navigations, a validity
 * range, and the PlatformRegister rows under it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable
namespace SOLNOZO.Timetable.EFModels.Global.Entity
{
    /// <summary>
    /// Uniqueness covers number, type and ValidFrom, so the same number and type can be stored
    /// again with a later start date; ValidTo is not part of the index.
    /// </summary>
    [Index("StopRegisterNumber", "StopRegisterType", "ValidFrom", Name = "IX_StopRegister_Number", IsUnique = true)]
    public class StopRegister
    {
        [Key]
        public Guid StopRegisterID { get; set; }
        public int StopRegisterNumber { get; set; }
        public int StopRegisterType { get; set; }
        [StringLength(50)]
        public string Name1 { get; set; }
        [StringLength(50)]
        public string Name2 { get; set; }
        [StringLength(50)]
        public string Name3 { get; set; }
        [StringLength(50)]
        public string UrbanName { get; set; }
        [StringLength(50)]
        public string District { get; set; }
        [StringLength(10)]
        public string State { get; set; }
        public int? CityTransportId { get; set; }
        public int? MunicipalityId { get; set; }
        /// <summary>
        /// DateOnly carries no time part, and both bounds are required.
        /// </summary>
        public DateOnly ValidFrom { get; set; }
        public DateOnly ValidTo { get; set; }

        [InverseProperty("StopRegister")]
        public virtual ICollection<PlatformRegister> PlatformRegister { get; set; } = new List<PlatformRegister>();
    }
}
