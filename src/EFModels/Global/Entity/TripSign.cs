/*
 * EF Core entity for a sign on a whole trip, with its own symbol of up to 10 characters and a note
 * of up to 500.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

public partial class TripSign
{
    [Key]
    public Guid TripSignId { get; set; }

    public Guid TripId { get; set; }

    /// <summary>
    /// Nullable, so a sign may have no register entry and rely on its own Symbol and Note.
    /// </summary>
    public int? SignRegisterID { get; set; }

    [StringLength(10)]
    public string Symbol { get; set; }

    [StringLength(500)]
    public string Note { get; set; }

    [ForeignKey("SignRegisterID")]
    [InverseProperty("TripSign")]
    public virtual SignRegister SignRegister { get; set; }

    [ForeignKey("TripId")]
    [InverseProperty("TripSign")]
    public virtual Trip Trip { get; set; }
}
