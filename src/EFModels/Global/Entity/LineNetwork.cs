/*
 * Assigns a line direction to a network, optionally over a range of stop orders, with its own
 * number and name for that network. The NetworkId index serves finding the directions in a
 * network.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

[Index("NetworkId", Name = "IX_LineNetwork_NetworkId")]
public partial class LineNetwork
{
    [Key]
    public Guid LineNetworkId { get; set; }

    public Guid LineDirectionId { get; set; }

    /// <summary>
    /// This is a required int key into Network. By contrast, Line.NetworkId is optional.
    /// </summary>
    public int NetworkId { get; set; }

    /// <summary>
    /// The From and To orders are both nullable, and nothing on this type checks that From does not
    /// exceed To.
    /// </summary>
    public int? LineStopOrderFrom { get; set; }

    public int? LineStopOrderTo { get; set; }

    [StringLength(20)]
    public string LineNumberIDS { get; set; }

    [StringLength(150)]
    public string LineNameIDS { get; set; }

    [ForeignKey("LineDirectionId")]
    [InverseProperty("LineNetwork")]
    public virtual LineDirection LineDirection { get; set; }

    [ForeignKey("NetworkId")]
    [InverseProperty("LineNetwork")]
    public virtual Network Network { get; set; }
}
