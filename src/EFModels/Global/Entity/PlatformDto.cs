/*
 * Flat platform record with identifiers, name, agency, coordinates and zones. LatLng combines the
 * two coordinates into one piece of text.
 */
using System;
using SOLNOZO.Timetable.EFModels.Global.Entity;

namespace SOLNOZO.Timetable.EFModels.Global.Entity
{
    public class PlatformDto
    {
        public Guid PlatformId { get; set; }

        public string? Number { get; set; }

        public bool Used { get; set; }

        public Guid TransportPointId { get; set; }

        public string? Name { get; set; }

        public string? AgencyName { get; set; }

        public Double? Latitude { get; set; }

        public Double? Longitude { get; set; }

        /// <summary>
        /// Null whenever Latitude is null. A set Latitude with a null Longitude still produces
        /// text, e.g. "48.1, " with nothing after the comma.
        /// </summary>
        public string? LatLng { get { if (this.Latitude is null) { return null; } return $"{Latitude}, {Longitude}"; } }

        public string? Zones { get; set; }

        public string? ExternalKey { get; set; }
    }
}
