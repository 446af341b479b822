/*
 * Register of signs, each with a short Symbol and TDSymbol, an optional note and an image stored
 * as raw bytes in the image column type. TripSign rows refer to a sign through its int key.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable
namespace SOLNOZO.Timetable.EFModels.Global.Entity
{
    public class SignRegister
    {
        [Key]
        public int SignRegisterId { get; set; }
        [StringLength(10)]
        public string Symbol { get; set; }
        [Column(TypeName = "image")]
        public byte[] Image { get; set; }
        [StringLength(200)]
        public string Note { get; set; }
        [StringLength(10)]
        public string TDSymbol { get; set; }

        [InverseProperty("SignRegister")]
        public virtual ICollection<TripSign> TripSign { get; set; } = new List<TripSign>();
    }
}
