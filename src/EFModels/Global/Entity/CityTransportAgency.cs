/*
 * Join row that links a city transport to an agency number. AgencyNumber is a plain int with no
 * Agency navigation. The composite key means a given (CityTransportId, AgencyNumber) pair can
 * appear only once.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

[PrimaryKey("CityTransportId", "AgencyNumber")]
public partial class CityTransportAgency
{
    /// <summary>
    /// EF Core takes the composite key from the PrimaryKey attribute, which also sets the column
    /// order. The [Key] marks on its own would not be enough.
    /// </summary>
    [Key]
    public int CityTransportId { get; set; }

    [Key]
    public int AgencyNumber { get; set; }

    [ForeignKey("CityTransportId")]
    [InverseProperty("CityTransportAgency")]
    public virtual CityTransport CityTransport { get; set; }
}
