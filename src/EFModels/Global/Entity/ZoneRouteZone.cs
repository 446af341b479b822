/*
 * EF Core entity that assigns a zone number to a zone route. ZoneId is optional, so a row can
 * carry ZoneNumber without a linked Zone. The foreign key attributes bind both navigations.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

public class ZoneRouteZone
{
    [Key]
    public Guid ZoneRouteZoneId { get; set; }

    public Guid ZoneRouteId { get; set; }

    public Guid? ZoneId { get; set; }

    public int ZoneNumber { get; set; }

    [ForeignKey("ZoneId")]
    [InverseProperty("ZoneRouteZone")]
    public virtual Zone Zone { get; set; }

    [ForeignKey("ZoneRouteId")]
    [InverseProperty("ZoneRouteZone")]
    public virtual ZoneRoute ZoneRoute { get; set; }
}
