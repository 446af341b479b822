/*
 * Pairs two platforms, From and To, with a distance and an optional Transfer. It exposes read-only
 * fields flattened from them, including the pair key, ids, names, numbers, coordinates, the
 * parents' external keys and transfer minutes. The Transfer, From and To objects are marked
 * JsonIgnore, so JSON output holds only the flattened values.
 */
using System;
using System.Text.Json.Serialization;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

public class PlatformPairEntity
{
    /// <summary>
    /// This joins the two platform ids with a semicolon, giving "a;b" for ids a and b. The order
    /// matters, so the pairs (A,B) and (B,A) give different keys.
    /// </summary>
    public string Key { get { return $"{PlatformId};{PlatformId2}"; } }
    #region Transfer
    [JsonIgnore]
    public Transfer Transfer { get; set; }

    /// <summary>
    /// This is null when no Transfer is set.
    /// </summary>
    public short? TransferTimeMinutes { get { return Transfer?.Time; } }
    #endregion
    #region Platform1
    /// <summary>
    /// From starts as an empty Platform, so the getters below work before it is assigned.
    /// </summary>
    [JsonIgnore]
    public Platform From { get; set; } = new Platform();
    public double DistanceMeters { get; set; }
    /// <summary>
    /// PlatformId, Number, Lat and Lng dereference From without ?., so From must not be set to
    /// null.
    /// </summary>
    public Guid PlatformId { get { return From.PlatformId; } }
    /// <summary>
    /// Null when the platform has no TransportPoint loaded.
    /// </summary>
    public string Name { get { return From?.TransportPoint?.Name; } }
    public string Number { get { return From.Number; } }
    /// <summary>
    /// These are null until From.TransportPoint is loaded.
    /// </summary>
    public decimal? Lat { get { return From.TransportPoint?.Latitude; } }
    public decimal? Lng { get { return From.TransportPoint?.Longitude; } }
    /// <summary>
    /// This reads the external key of the transport point's Parent and is null if any link in the
    /// chain is missing.
    /// </summary>
    public string FromExternalKey { get { return From?.TransportPoint?.Parent?.ExternalKey; } }
    /// <summary>
    /// Despite sitting in the Platform1 region, this reads the To platform.
    /// </summary>
    public string ToExternalKey { get { return To?.TransportPoint?.Parent?.ExternalKey; } }
    #endregion

    #region Platform2

    /// <summary>
    /// Like From, it starts as an empty Platform; Name2 is null until To.TransportPoint is loaded.
    /// </summary>
    [JsonIgnore]
    public Platform To { get; set; } = new Platform();
    /// <summary>
    /// PlatformId2, Number2, Lat2 and Lng2 use To without ?., so To must not be null.
    /// </summary>
    public Guid PlatformId2 { get { return To.PlatformId; } }
    public string Name2 { get { return To?.TransportPoint?.Name; } }
    public string Number2 { get { return To.Number; } }
    public decimal? Lat2 { get { return To.TransportPoint?.Latitude; } }
    public decimal? Lng2 { get { return To.TransportPoint?.Longitude; } }
    #endregion
}
