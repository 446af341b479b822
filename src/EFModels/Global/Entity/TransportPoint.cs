/*
 * EF Core entity for a located point of the network, arranged as a tree: ParentId links a child
 * point, such as a platform's, to its parent, such as a stop's, and InverseParent lists the
 * children. Coordinates are nullable decimals, and GeoLocation is a geography column beside them.
 * Each point has one TransportPointType and may belong to an agency, a city transport and a
 * municipality. Platform, Stop and Poi rows refer to it, and Transfer rows refer to it in either
 * of two roles.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using NetTopologySuite.Geometries;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

/// <summary>
/// A located point of the network: a stop's point is the parent of its platforms' points.
/// </summary>
[Index("AgencyId", Name = "IX_TransportPoint_Agency")]
[Index("ParentId", Name = "IX_TransportPoint_ParentId")]
public partial class TransportPoint
{
    [Key]
    public Guid TransportPointId { get; set; }

    public int TransportPointTypeId { get; set; }

    [StringLength(255)]
    public string Name { get; set; }

    /// <summary>
    /// decimal(9, 6) keeps six digits after the point and three before it, enough for any latitude
    /// or longitude, for example 48.145000.
    /// </summary>
    [Column(TypeName = "decimal(9, 6)")]
    public decimal? Latitude { get; set; }

    [Column(TypeName = "decimal(9, 6)")]
    public decimal? Longitude { get; set; }

    /// <summary>
    /// Computed and stored by the database from Latitude and Longitude.
    /// </summary>
    [Column(TypeName = "geography")]
    public Geometry GeoLocation { get; set; }

    [StringLength(50)]
    public string ExternalKey { get; set; }

    public Guid? AgencyId { get; set; }

    /// <summary>
    /// Null for a point with no parent; the example sets a platform point's Parent to its stop's
    /// point.
    /// </summary>
    public Guid? ParentId { get; set; }

    public int? CityTransportId { get; set; }

    public int? MunicipalityId { get; set; }

    public string Message { get; set; }

    public string TextMessage { get; set; }

    /// <summary>
    /// Changed is a datetime, while the validity bounds below are smalldatetime, which on SQL
    /// Server keeps only whole minutes.
    /// </summary>
    [Column(TypeName = "datetime")]
    public DateTime Changed { get; set; }

    [Column(TypeName = "smalldatetime")]
    public DateTime ValidFrom { get; set; }

    [Column(TypeName = "smalldatetime")]
    public DateTime ValidTo { get; set; }

    [ForeignKey("AgencyId")]
    [InverseProperty("TransportPoint")]
    public virtual Agency Agency { get; set; }

    [ForeignKey("CityTransportId")]
    [InverseProperty("TransportPoint")]
    public virtual CityTransport CityTransport { get; set; }

    [ForeignKey("MunicipalityId")]
    [InverseProperty("TransportPoint")]
    public virtual Municipality Municipality { get; set; }

    [ForeignKey("ParentId")]
    [InverseProperty("InverseParent")]
    public virtual TransportPoint Parent { get; set; }

    [InverseProperty("Parent")]
    public virtual ICollection<TransportPoint> InverseParent { get; set; } = new List<TransportPoint>();

    [ForeignKey("TransportPointTypeId")]
    [InverseProperty("TransportPoint")]
    public virtual TransportPointType TransportPointType { get; set; }

    [InverseProperty("TransportPoint")]
    public virtual ICollection<Platform> Platform { get; set; } = new List<Platform>();

    [InverseProperty("TransportPoint")]
    public virtual ICollection<Poi> Poi { get; set; } = new List<Poi>();

    [InverseProperty("TransportPoint")]
    public virtual ICollection<Stop> Stop { get; set; } = new List<Stop>();

    /// <summary>
    /// A transfer names two points, so each point has one collection for the first role and one for
    /// the second; InverseProperty pairs each with its navigation on Transfer.
    /// </summary>
    [InverseProperty("TransportPoint1")]
    public virtual ICollection<Transfer> TransferTransportPoint1 { get; set; } = new List<Transfer>();

    [InverseProperty("TransportPoint2")]
    public virtual ICollection<Transfer> TransferTransportPoint2 { get; set; } = new List<Transfer>();
}
