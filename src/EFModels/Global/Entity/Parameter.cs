/*
 * Parameter definition keyed by a Guid, with a unique Key so each key string is stored once.
 * DataType and DefaultValue are held as text, and UserParameter rows refer back to the definition.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable
namespace SOLNOZO.Timetable.EFModels.Global.Entity
{
    [Index("Key", Name = "UQ_Parameter_Key", IsUnique = true)]
    public class Parameter
    {
        [Key]
        public Guid ParameterId { get; set; }
        [StringLength(255)]
        public string Key { get; set; }
        public string Description { get; set; }
        [StringLength(255)]
        public string DataType { get; set; }
        public string DefaultValue { get; set; }

        [InverseProperty("Parameter")]
        public virtual ICollection<UserParameter> UserParameter { get; set; } = new List<UserParameter>();
    }
}
