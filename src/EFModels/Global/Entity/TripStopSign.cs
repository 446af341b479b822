/*
 * EF Core entity for a sign on one stop of one trip: a symbol of up to 100 characters and a note
 * of up to 255, tied to its TripStop by TripStopId.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

public partial class TripStopSign
{
    [Key]
    public Guid TripStopSignId { get; set; }

    public Guid TripStopId { get; set; }

    [StringLength(100)]
    public string Symbol { get; set; }

    [StringLength(255)]
    public string Note { get; set; }

    [ForeignKey("TripStopId")]
    [InverseProperty("TripStopSign")]
    public virtual TripStop TripStop { get; set; }
}
