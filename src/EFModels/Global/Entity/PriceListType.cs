/*
 * Lookup of price list type names up to 100 characters; no navigation connects it to PriceList in
 * these classes.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable
namespace SOLNOZO.Timetable.EFModels.Global.Entity
{
    public class PriceListType
    {
        [Key]
        public int PriceListTypeId { get; set; }
        [StringLength(100)]
        public string Name { get; set; }
    }
}
