/*
 * Has the same columns as Beacon but no Agency or history navigations and no index. EF therefore
 * treats it as a separate, unrelated entity.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

public partial class Beacon_Ins
{
    /// <summary>
    /// This is an int key of its own. No foreign key ties it to Beacon.BeaconId.
    /// </summary>
    [Key]
    public int BeaconId { get; set; }

    [StringLength(17)]
    [Unicode(false)]
    public string MAC { get; set; }

    public Guid AgencyId { get; set; }

    public int BIN { get; set; }

    public int DoorNumber { get; set; }

    public int BeaconStatus { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime StatusChanged { get; set; }
}
