/*
 * Plain lookup of payment type names up to 100 characters, with no navigations; PriceTable holds
 * PaymentTypeId as a plain int.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable
namespace SOLNOZO.Timetable.EFModels.Global.Entity
{
    public class PaymentType
    {
        [Key]
        public int PaymentTypeId { get; set; }
        [StringLength(100)]
        public string Name { get; set; }
    }
}
