/*
 * Municipality row with a 255-character name and a 100-character short name. Its two collections
 * list the CityTransport and TransportPoint rows whose Municipality navigation points here.
 * Neither string has a Required attribute, so EF treats both as optional.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable
namespace SOLNOZO.Timetable.EFModels.Global.Entity
{
    public class Municipality
    {
        [Key]
        public int MunicipalityId { get; set; }
        [StringLength(255)]
        public string Name { get; set; }
        [StringLength(100)]
        public string ShortName { get; set; }

        [InverseProperty("Municipality")]
        public virtual ICollection<CityTransport> CityTransport { get; set; } = new List<CityTransport>();
        [InverseProperty("Municipality")]
        public virtual ICollection<TransportPoint> TransportPoint { get; set; } = new List<TransportPoint>();
    }
}
