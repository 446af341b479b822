/*
 * EF Core entity pairing a PoiId with a Date kept in a datetime column.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

public partial class UrbanMobilityState
{
    public Guid PoiId { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime Date { get; set; }
}
