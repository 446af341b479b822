/*
 * Has the same composite key (CityTransportId, AgencyNumber) as CityTransportAgency, but without
 * the navigation to CityTransport.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

[PrimaryKey("CityTransportId", "AgencyNumber")]
public class CityTransporAgency
{
    [Key]
    public int CityTransportId { get; set; }

    [Key]
    public int AgencyNumber { get; set; }
}
