/*
 * Holds default beacon settings per agency and BIN: MAC, door and personal number, status, three
 * sets of advertising interval, advertising duration and standby duration values, plus RssiData
 * and TxPower. Unlike Beacon it has a Guid key and no history collection.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

[Index("AgencyId", "BIN", Name = "IX_BeaconDefault_BIN")]
public partial class BeaconDefault
{
    [Key]
    public Guid BeaconDefaultId { get; set; }

    public Guid AgencyId { get; set; }

    /// <summary>
    /// IX_BeaconDefault_BIN covers (AgencyId, BIN) but is not unique, so several default rows may
    /// share an agency and BIN.
    /// </summary>
    public int BIN { get; set; }

    [StringLength(17)]
    [Unicode(false)]
    public string MAC { get; set; }

    public int DoorNumber { get; set; }

    public int PersonalNumber { get; set; }

    public int BeaconStatus { get; set; }

    /// <summary>
    /// The S1, S2 and S3 suffixes form three parallel groups. The same twelve setting columns, from
    /// AdvIntervalS1 through TxPower, also appear in BeaconHistory.
    /// </summary>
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

    [ForeignKey("AgencyId")]
    [InverseProperty("BeaconDefault")]
    public virtual Agency Agency { get; set; }
}
