/*
 * One key/value setting for a Service. The pair ServiceId and Key is unique, so a key appears once
 * per service but can repeat across services. Value is free text, and UpdatedAt and UpdatedBy hold
 * whatever the writer of the row stores.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable
namespace SOLNOZO.Timetable.EFModels.Global.Entity
{
    [Index("ServiceId", "Key", Name = "UQ_ServiceConfiguration_ServiceNameId_Key", IsUnique = true)]
    public class ServiceConfiguration
    {
        [Key]
        public Guid ServiceConfigurationId { get; set; }
        /// <summary>
        /// The SQL Server datetime type stores no time zone offset.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime? UpdatedAt { get; set; }
        public string UpdatedBy { get; set; }
        public int ServiceId { get; set; }
        [StringLength(255)]
        public string Key { get; set; }
        public string Value { get; set; }
        public string Description { get; set; }

        [ForeignKey("ServiceId")]
        [InverseProperty("ServiceConfiguration")]
        public virtual Service Service { get; set; }
    }
}
