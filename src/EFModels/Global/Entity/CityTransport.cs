/*
 * Maps a city transport system with a unique name, an optional municipality, two nullable byte
 * columns and two nullable double values. It is the parent of its agency links, price lists,
 * products and transport points.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

[Index("Name", Name = "UQ_City_Name", IsUnique = true)]
public partial class CityTransport
{
    [Key]
    public int CityTransportId { get; set; }

    /// <summary>
    /// UQ_City_Name makes Name unique across all rows, and the database rejects a duplicate when
    /// SaveChanges runs.
    /// </summary>
    [StringLength(100)]
    public string Name { get; set; }

    /// <summary>
    /// Because this is nullable, the Municipality relationship is optional. A null here leaves
    /// Municipality null.
    /// </summary>
    public int? MunicipalityId { get; set; }

    public byte? IsPaygo { get; set; }

    public byte? IsActivationDelayEnforced { get; set; }

    /// <summary>
    /// Occupancy and Distance are nullable, so null means no value was stored, which is distinct
    /// from 0.
    /// </summary>
    public double? Occupancy { get; set; }

    public double? Distance { get; set; }

    [ForeignKey("MunicipalityId")]
    [InverseProperty("CityTransport")]
    public virtual Municipality Municipality { get; set; }

    /// <summary>
    /// These links identify agencies by an int AgencyNumber, not by Agency.AgencyId, and they carry
    /// no Agency navigation.
    /// </summary>
    [InverseProperty("CityTransport")]
    public virtual ICollection<CityTransportAgency> CityTransportAgency { get; set; } = new List<CityTransportAgency>();

    [InverseProperty("CityTransport")]
    public virtual ICollection<PriceList> PriceList { get; set; } = new List<PriceList>();

    [InverseProperty("CityTransport")]
    public virtual ICollection<Product> Product { get; set; } = new List<Product>();

    [InverseProperty("CityTransport")]
    public virtual ICollection<TransportPoint> TransportPoint { get; set; } = new List<TransportPoint>();
}
