/*
 * EF Core entity for a fare route under one PriceList and one TariffData, both required. Its ends
 * are given as optional zone ids and optional sub-zone ids, each with a navigation whose
 * InverseProperty matches the paired collection on Zone or SubZone. ZoneList is a plain string of
 * up to 160 characters, and ZoneRouteZone rows link the route to zones.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

/// <summary>
/// A fare route from one zone or sub-zone to another under a price list.
/// </summary>
public partial class ZoneRoute
{
    [Key]
    public Guid ZoneRouteId { get; set; }

    [StringLength(200)]
    public string Name { get; set; }

    [StringLength(160)]
    public string ZoneList { get; set; }

    public Guid PriceListId { get; set; }

    public Guid TariffDataId { get; set; }

    /// <summary>
    /// All four end ids are nullable, and nothing in this class makes any one of them required.
    /// </summary>
    public Guid? ZoneFromId { get; set; }

    public Guid? ZoneToId { get; set; }

    public Guid? SubZoneFromId { get; set; }

    public Guid? SubZoneToId { get; set; }

    [ForeignKey("PriceListId")]
    [InverseProperty("ZoneRoute")]
    public virtual PriceList PriceList { get; set; }

    [ForeignKey("TariffDataId")]
    [InverseProperty("ZoneRoute")]
    public virtual TariffData TariffData { get; set; }

    /// <summary>
    /// Pairs with Zone.ZoneRouteZoneFromNavigation; the To navigation below pairs with
    /// Zone.ZoneRouteZoneToNavigation.
    /// </summary>
    [ForeignKey("ZoneFromId")]
    [InverseProperty("ZoneRouteZoneFromNavigation")]
    public virtual Zone ZoneFromNavigation { get; set; }

    [ForeignKey("ZoneToId")]
    [InverseProperty("ZoneRouteZoneToNavigation")]
    public virtual Zone ZoneToNavigation { get; set; }

    [ForeignKey("SubZoneFromId")]
    [InverseProperty("ZoneRouteSubZoneFromNavigation")]
    public virtual SubZone SubZoneFromNavigation { get; set; }

    [ForeignKey("SubZoneToId")]
    [InverseProperty("ZoneRouteSubZoneToNavigation")]
    public virtual SubZone SubZoneToNavigation { get; set; }

    [InverseProperty("ZoneRoute")]
    public virtual ICollection<ZoneRouteZone> ZoneRouteZone { get; set; } = new List<ZoneRouteZone>();
}
