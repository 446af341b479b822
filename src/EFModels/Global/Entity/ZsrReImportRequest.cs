/*
 * EF Core entity recording one re-import request. It has no navigation properties: LineId and
 * ImportHistoryId are plain Guids. CreatedAt is required, while the other timestamps, the date
 * range and the message fields may stay null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

public class ZsrReImportRequest
{
    [Key]
    public Guid RequestId { get; set; }

    /// <summary>
    /// RequestType and Status are free strings limited to 50 characters; their allowed values are
    /// not set here.
    /// </summary>
    [StringLength(50)]
    public string RequestType { get; set; }

    [StringLength(50)]
    public string Status { get; set; }

    /// <summary>
    /// Plain reference to Line.LineId, without a navigation or foreign key.
    /// </summary>
    public Guid? LineId { get; set; }

    public DateTime? DateFrom { get; set; }

    public DateTime? DateTo { get; set; }

    public DateTime CreatedAt { get; set; }

    public DateTime? StartedAt { get; set; }

    public DateTime? CompletedAt { get; set; }

    public string ErrorMessage { get; set; }

    public string ResultMessage { get; set; }

    /// <summary>
    /// Unlike the other ids here, this has no foreign key attribute, so EF does not link it to
    /// another entity.
    /// </summary>
    public Guid? ImportHistoryId { get; set; }

    public string Notes { get; set; }
}
