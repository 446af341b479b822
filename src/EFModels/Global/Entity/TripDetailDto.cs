using System;
using System.Collections.Generic;
using System.Linq;
using SOLNOZO.Timetable.EFModels.Global.Entity;

namespace SOLNOZO.Timetable.EFModels.Global.Entity
{
    public class TripDetailDto
    {
        public Guid TripStopId { get; set; }

        public string StopName { get; set; } = string.Empty;

        public int? StopOrder { get; set; }

        public string? PlatformName { get; set; }

        public string? PlatformNumber { get; set; }

        public byte? Flag { get; set; }

        public TimeOnly Arrival { get; set; }

        /// <summary>
        /// Escaped colon forces a literal colon regardless of culture; e.g. 7:05 becomes "07:05".
        /// </summary>
        public string ArrivalFormated => Arrival.ToString(@"HH\:mm");

        public TimeOnly Departure { get; set; }

        public string DepartureFormated => Departure.ToString(@"HH\:mm");

        public int Distance { get; set; }

        public short TariffDistance { get; set; }

        public IReadOnlyList<int>? ZoneNumbers { get; set; }

        /// <summary>
        /// An empty or null zone list gives null rather than an empty string; e.g. [1, 2] gives
        /// "1,2".
        /// </summary>
        public string? Zones => ZoneNumbers is { Count: > 0 }
                ? string.Join(",", ZoneNumbers)
                : null;

        public double? Latitude { get; set; }

        public double? Longitude { get; set; }
    }
}
