/*
 * Logs one import run, recording the service, import type, covered data range, start and finish
 * times, status, messages, optional agency and batch number. Its index on (ImportType, DataTo,
 * Status) serves lookups of runs by type, by covered end date and by status.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

[Index("ImportType", "DataTo", "Status", Name = "IX_ImportHistory_ImportType_DateTo_Status")]
public partial class ImportHistory
{
    [Key]
    public Guid Id { get; set; }

    [StringLength(50)]
    public string ServiceName { get; set; }

    [StringLength(20)]
    public string ImportType { get; set; }

    public DateTime? DataFrom { get; set; }

    public DateTime? DataTo { get; set; }

    /// <summary>
    /// StartedAt is required, but FinishedAt is nullable, so a row can be saved before the run's
    /// end time is set.
    /// </summary>
    public DateTime StartedAt { get; set; }

    public DateTime? FinishedAt { get; set; }

    /// <summary>
    /// Status is a plain int, and no enum mapping is declared on this type.
    /// </summary>
    public int Status { get; set; }

    [StringLength(500)]
    public string StatusInfo { get; set; }

    [StringLength(2000)]
    public string ErrorMessage { get; set; }

    /// <summary>
    /// Because this is nullable, a run need not belong to an agency, and Agency is then null.
    /// </summary>
    public Guid? AgencyId { get; set; }

    [StringLength(50)]
    public string BatchNumber { get; set; }

    [ForeignKey("AgencyId")]
    [InverseProperty("ImportHistory")]
    public virtual Agency Agency { get; set; }
}
