/*
 * Named service with an int key and a unique Name; its ServiceConfiguration rows hold the
 * key/value settings that belong to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable
namespace SOLNOZO.Timetable.EFModels.Global.Entity
{
    [Index("Name", Name = "UQ_ServiceName_Name", IsUnique = true)]
    public class Service
    {
        [Key]
        public int ServiceId { get; set; }
        [StringLength(255)]
        public string Name { get; set; }

        [InverseProperty("Service")]
        public virtual ICollection<ServiceConfiguration> ServiceConfiguration { get; set; } = new List<ServiceConfiguration>();
    }
}
