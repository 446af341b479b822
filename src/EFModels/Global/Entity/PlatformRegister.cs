/*
 * Register entry for a numbered platform with a code and optional coordinates. It is optionally
 * tied to a StopRegister, because StopRegisterID is nullable.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable
namespace SOLNOZO.Timetable.EFModels.Global.Entity
{
    public class PlatformRegister
    {
        [Key]
        public Guid PlatfomRegisterID { get; set; }
        public Guid? StopRegisterID { get; set; }
        public short Number { get; set; }
        [StringLength(20)]
        public string Code { get; set; }
        /// <summary>
        /// decimal(9, 6) keeps six places after the point and three before, so 48.148598 fits,
        /// while values of 1000 or more do not.
        /// </summary>
        [Column(TypeName = "decimal(9, 6)")]
        public decimal? Latitude { get; set; }
        [Column(TypeName = "decimal(9, 6)")]
        public decimal? Longitude { get; set; }

        [ForeignKey("StopRegisterID")]
        [InverseProperty("PlatformRegister")]
        public virtual StopRegister StopRegister { get; set; }
    }
}
