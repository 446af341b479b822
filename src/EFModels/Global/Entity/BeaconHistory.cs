/*
 * Records a beacon's settings for one validity period from ValidFrom to ValidTo, with the same
 * setting columns as BeaconDefault. Each row belongs to one Beacon through its int BeaconId.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

[Index("ValidFrom", "ValidTo", Name = "IX_BeaconHistory_ValidPeriod")]
public partial class BeaconHistory
{
    [Key]
    public Guid BeaconHistoryId { get; set; }

    /// <summary>
    /// This is an int to match Beacon's int key, while the history row itself uses a Guid key.
    /// </summary>
    public int BeaconId { get; set; }

    /// <summary>
    /// The IX_BeaconHistory_ValidPeriod index puts ValidFrom first, so it serves queries that
    /// filter on ValidFrom, or on both bounds together.
    /// </summary>
    [Column(TypeName = "datetime")]
    public DateTime ValidFrom { get; set; }

    /// <summary>
    /// ValidTo is required, so every period needs a concrete end. Nothing on this type checks that
    /// ValidTo is not earlier than ValidFrom.
    /// </summary>
    [Column(TypeName = "datetime")]
    public DateTime ValidTo { get; set; }

    public int BIN { get; set; }

    public int DoorNumber { get; set; }

    public int PersonalNumber { get; set; }

    public int BeaconStatus { get; set; }

    public int AdvIntervalS1 { get; set; }

    public int AdvIntervalS2 { get; set; }

    public int AdvIntervalS3 { get; set; }

    public int AdvDurationS1 { get; set; }

    public int AdvDurationS2 { get; set; }

    public int AdvDurationS3 { get; set; }

    public int StandbyDurationS1 { get; set; }

    public int StandbyDurationS2 { get; set; }

    public int StandbyDurationS3 { get; set; }

    public int RssiData { get; set; }

    public int TxPower { get; set; }

    [ForeignKey("BeaconId")]
    [InverseProperty("BeaconHistory")]
    public virtual Beacon Beacon { get; set; }
}
