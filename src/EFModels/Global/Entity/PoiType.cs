/*
 * Category of points of interest with a unique Name and an ExternalKey that is indexed but not
 * unique. It holds display data (a color string, an icon link and an image) and the Poi rows of
 * this type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable
namespace SOLNOZO.Timetable.EFModels.Global.Entity
{
    [Index("Name", Name = "UQ_PoiType_Name", IsUnique = true)]
    [Index("ExternalKey", Name = "IX_PoiType_ExternalKey")]
    public class PoiType
    {
        [Key]
        public int PoiTypeId { get; set; }
        [StringLength(255)]
        public string Name { get; set; }
        [StringLength(255)]
        public string Color { get; set; }
        [StringLength(500)]
        public string IconLink { get; set; }
        /// <summary>
        /// Nullable bool, so a type can be enabled, disabled or unset.
        /// </summary>
        public bool? Enabled { get; set; }
        public int? ExternalKey { get; set; }
        /// <summary>
        /// Stored as raw bytes in the SQL Server image column type.
        /// </summary>
        [Column(TypeName = "image")]
        public byte[] Image { get; set; }

        [InverseProperty("PoiType")]
        public virtual ICollection<Poi> Poi { get; set; } = new List<Poi>();
    }
}
