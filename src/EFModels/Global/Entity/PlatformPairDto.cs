using System.Text.Json.Serialization;
using SOLNOZO.Timetable.EFModels.Global.Entity;

namespace SOLNOZO.Timetable.EFModels.Global.Entity
{
    public class PlatformPairDto
    {
        /// <summary>
        /// Key joins both platform ids with a semicolon, so it is directional: swapping From and To
        /// gives a different key.
        /// </summary>
        public string Key => $"{PlatformId};{PlatformId2}";

        // Prvá zastávka
        [JsonIgnore]
        public Platform From { get; set; } = new();

        // Transfer - prednačítané
        [JsonIgnore]
        public Transfer Transfer { get; set; } = null!;

        /// <summary>
        /// Null when the transfer was not loaded, despite the null-forgiving initializer.
        /// </summary>
        public short? TransferTimeMinutes => Transfer?.Time;

        public double DistanceMeters { get; set; }

        /// <summary>
        /// From and To start as new Platform instances, so these reads do not throw on a fresh
        /// pair; Name and Name2 are null when no TransportPoint is loaded.
        /// </summary>
        public Guid PlatformId => From.PlatformId;

        public string? Name => From?.TransportPoint?.Name;

        public string? Number => From.Number;

        public decimal? Lat => From.TransportPoint?.Latitude;

        public decimal? Lng => From.TransportPoint?.Longitude;

        /// <summary>
        /// External keys come from the parent transport point, not the platform itself.
        /// </summary>
        public string? FromExternalKey => From?.TransportPoint?.Parent?.ExternalKey;
        
        public string? ToExternalKey => To?.TransportPoint?.Parent?.ExternalKey;

        // Druhá zastávka
        [JsonIgnore]
        public Platform To { get; set; } = new();

        public Guid PlatformId2 => To.PlatformId;

        public string? Name2 => To?.TransportPoint?.Name;

        public string? Number2 => To.Number;

        public decimal? Lat2 => To.TransportPoint?.Latitude;

        public decimal? Lng2 => To.TransportPoint?.Longitude;
    }
}
