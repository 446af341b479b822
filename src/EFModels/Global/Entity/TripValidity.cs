using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

/// <summary>
/// One row for each date on which a trip runs.
/// </summary>
[Index("TripId", "ValidDate", Name = "IX_TripValidity_TripId", IsUnique = true)]
public partial class TripValidity
{
    [Key]
    public Guid TripValidityId { get; set; }

    public Guid TripId { get; set; }

    public DateOnly ValidDate { get; set; }

    [ForeignKey("TripId")]
    [InverseProperty("TripValidity")]
    public virtual Trip Trip { get; set; }
}
