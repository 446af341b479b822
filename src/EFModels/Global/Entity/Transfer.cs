/*
 * EF Core entity for a transfer between two TransportPoint rows with a short Time value. It also
 * holds an optional stop external key and platform number for each end.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

[Index("TransportPoint1Id", "TransportPoint2Id", Name = "IX_Transport_TransportPoint1Id")]
[Index("TransportPoint2Id", Name = "IX_Transport_TransportPoint2Id")]
public partial class Transfer
{
    [Key]
    public Guid TransferId { get; set; }

    public short Time { get; set; }

    /// <summary>
    /// The first index leads with this column and includes TransportPoint2Id, so it serves lookups
    /// by point 1 or by the pair; lookups by point 2 alone use the second index.
    /// </summary>
    public Guid TransportPoint1Id { get; set; }

    public Guid TransportPoint2Id { get; set; }

    /// <summary>
    /// Nullable, so it has three states: true, false and unset.
    /// </summary>
    public bool? ManualEdit { get; set; }

    [StringLength(20)]
    public string? Stop1ExternalKey { get; set; }

    [StringLength(10)]
    public string? Platform1Number { get; set; }

    [StringLength(20)]
    public string? Stop2ExternalKey { get; set; }

    [StringLength(10)]
    public string? Platform2Number { get; set; }

    [ForeignKey("TransportPoint1Id")]
    [InverseProperty("TransferTransportPoint1")]
    public virtual TransportPoint TransportPoint1 { get; set; } = null!;

    [ForeignKey("TransportPoint2Id")]
    [InverseProperty("TransferTransportPoint2")]
    public virtual TransportPoint TransportPoint2 { get; set; } = null!;
}
