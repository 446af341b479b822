/*
 * Describes one stop of a trip: stop and platform identities and names, arrival and departure
 * times with their HH:mm text, distances, zones, coordinates, messages and guaranteed connections.
 * Only Zones and the two formatted times are computed; every other value is set by whatever fills
 * the object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SOLNOZO.Shared.Contracts.TimeTable.DTOs;
using SOLNOZO.Timetable.EFModels.Global.Entity;

namespace SOLNOZO.Timetable.EFModels.Global.Entity
{
    public class TripDetailDto
    {
        public Guid TripStopId { get; set; }

        public Guid TripId { get; set; }

        public Guid? StopId { get; set; }

        public Guid? PlatformId { get; set; }

        public string StopName { get; set; } = string.Empty;

        public int? StopOrder { get; set; }

        public string? PlatformName { get; set; }

        public string? PlatformNumber { get; set; }

        public bool PlatformStopEqual { get; set; }

        public string PointCode { get; set; } = string.Empty;

        public bool IsEntry { get; set; }

        public byte? Flag { get; set; }

        public TimeOnly Arrival { get; set; }

        /// <summary>
        /// The backslash escapes the colon, so a literal colon is written instead of the culture's
        /// time separator. HH gives a two-digit 24-hour value, e.g. 7:05 PM becomes "19:05".
        /// </summary>
        public string ArrivalFormated => Arrival.ToString(@"HH\:mm");

        public TimeOnly Departure { get; set; }

        public string DepartureFormated => Departure.ToString(@"HH\:mm");

        public string? DepartureTimeFromDestination { get; set; }

        public int TotalMinutes { get; set; }

        public int DepartureHour { get; set; }

        public int DepartureMinute { get; set; }

        public int Distance { get; set; }

        public short TariffDistance { get; set; }

        public IReadOnlyList<int>? ZoneNumbers { get; set; }

        /// <summary>
        /// Joins the zone numbers with commas and no spaces, e.g. [3, 4] gives "3,4". A null or
        /// empty list gives null rather than an empty string.
        /// </summary>
        public string? Zones => ZoneNumbers is { Count: > 0 }
                ? string.Join(",", ZoneNumbers)
                : null;

        public double? Latitude { get; set; }

        public double? Longitude { get; set; }

        public string? StopMessage { get; set; }

        public string? DepartureMessage { get; set; }

        public string? ArrivalMessage { get; set; }

        public string? TextMessage { get; set; }

        public string? PlatformMessage { get; set; }

        /// <summary>
        /// Guaranteed connections where this trip arrives at the stop, and where it departs from it.
        /// </summary>
        public List<GuaranteedConnectionDto>? TransferConnections { get; set; }

        public List<GuaranteedConnectionDto>? ConnectedTrips { get; set; }
    }
}
