/*
 * Describes a connection from an inbound trip at one stop to an outbound trip at another stop
 * within one TimeTableData. It has an optional maximum wait, day type, note and agency ids. Both
 * stops point to Stop, so the two navigations carry distinct InverseProperty names, and each stop
 * column and the timetable id has its own index.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

[Index("StopIdInbound", Name = "IX_GuaranteedConnection_StopIdInbound")]
[Index("StopIdOutbound", Name = "IX_GuaranteedConnection_StopIdOutbound")]
[Index("TimeTableDataId", Name = "IX_GuaranteedConnection_TimeTable")]
public partial class GuaranteedConnection
{
    [Key]
    public Guid GuaranteedConnectionID { get; set; }

    public Guid TimeTableDataId { get; set; }

    public int LineNumberInbound { get; set; }

    public int TripNumberInbound { get; set; }

    /// <summary>
    /// The inbound stop also keeps its external key as text. There is no matching outbound column.
    /// </summary>
    [StringLength(10)]
    public string StopExternalKeyInbound { get; set; }

    public int LineNumberOutbound { get; set; }

    public int TripNumberOutbound { get; set; }

    /// <summary>
    /// StopIdInbound and StopIdOutbound are both required Guids, so both stops must exist in Stop.
    /// </summary>
    public Guid StopIdInbound { get; set; }

    public Guid StopIdOutbound { get; set; }

    /// <summary>
    /// These nullable orders allow a connection to be stored without a position on the line.
    /// </summary>
    public int? LineStopOrderInbound { get; set; }

    public int? LineStopOrderOutbound { get; set; }

    /// <summary>
    /// TimeOnly is a time of day, so as a wait length it can only hold values below 24 hours.
    /// </summary>
    public TimeOnly? MaxWaitTime { get; set; }

    public int? DayType { get; set; }

    [StringLength(200)]
    public string Note { get; set; }

    /// <summary>
    /// The agency ids are optional plain Guids with no navigation, so no foreign key to Agency is
    /// declared here.
    /// </summary>
    public Guid? AgencyIdInbound { get; set; }

    public Guid? AgencyIdOutbound { get; set; }

    /// <summary>
    /// The distinct InverseProperty names stop EF from merging the two Stop relationships into one.
    /// </summary>
    [ForeignKey("StopIdInbound")]
    [InverseProperty("GuaranteedConnectionStopIdInboundNavigation")]
    public virtual Stop StopIdInboundNavigation { get; set; }

    [ForeignKey("StopIdOutbound")]
    [InverseProperty("GuaranteedConnectionStopIdOutboundNavigation")]
    public virtual Stop StopIdOutboundNavigation { get; set; }

    [ForeignKey("TimeTableDataId")]
    [InverseProperty("GuaranteedConnection")]
    public virtual TimeTableData TimeTableData { get; set; }
}
