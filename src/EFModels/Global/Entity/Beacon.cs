/*
 * Maps a beacon owned by an agency, with an int key, a MAC, BIN, door number, a status and when
 * that status changed. Its BeaconHistory rows hold the settings over time, and the non-unique
 * index on (AgencyId, BIN) serves lookups by agency and BIN.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

[Index("AgencyId", "BIN", Name = "IX_Beacon_AgencyId_BIN")]
public partial class Beacon
{
    [Key]
    public int BeaconId { get; set; }

    /// <summary>
    /// 17 non-Unicode characters fit a MAC in colon-separated hex form. For example,
    /// AA:BB:CC:DD:EE:FF is 6×2 digits plus 5 colons, which makes 17.
    /// </summary>
    [StringLength(17)]
    [Unicode(false)]
    public string MAC { get; set; }

    public Guid AgencyId { get; set; }

    public int BIN { get; set; }

    public int DoorNumber { get; set; }

    public int BeaconStatus { get; set; }

    /// <summary>
    /// This must be set before saving. The default DateTime.MinValue lies below the range of a
    /// datetime column, which starts in 1753.
    /// </summary>
    [Column(TypeName = "datetime")]
    public DateTime StatusChanged { get; set; }

    [ForeignKey("AgencyId")]
    [InverseProperty("Beacon")]
    public virtual Agency Agency { get; set; }

    [InverseProperty("Beacon")]
    public virtual ICollection<BeaconHistory> BeaconHistory { get; set; } = new List<BeaconHistory>();
}
