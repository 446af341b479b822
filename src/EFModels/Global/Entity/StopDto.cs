/*
 * Flat stop record that joins the identifiers of the stop, transport point, agency and optional
 * sub-zone with display names, coordinates, zones, stop groups and an optional trip count. Every
 * member is a plain settable property with no logic.
 */
using System;
using SOLNOZO.Shared.Contracts.TimeTable.DTOs;
using SOLNOZO.Timetable.EFModels.Global.Entity;

namespace SOLNOZO.Timetable.EFModels.Global.Entity
{
    public class StopDto
    {
        /// <summary>
        /// Starts at 1 on every new instance, unlike the other members, which keep their type
        /// defaults until set.
        /// </summary>
        public int TransportPointTypeId { get; set; } = 1;

        public Guid StopId { get; set; }

        public Guid? SubZoneId { get; set; }

        public byte? StopTypeId { get; set; }

        public bool Seasonal { get; set; }

        public Guid AgencyId { get; set; }

        public Guid TransportPointId { get; set; }

        public string? Name { get; set; }

        public float? Latitude { get; set; }

        public float? Longitude { get; set; }

        public string? AgencyName { get; set; }

        public string? ExternalKey { get; set; }

        public string? StopTypeName { get; set; }

        public string? CityTransportName { get; set; }

        public string? MunicipalityName { get; set; }

        public string? MunicipalityShortName { get; set; }

        public string? Zones { get; set; }

        public List<StopGroupDto>? StopGroups { get; set; }

        public int? TripCount { get; set; }
    }
}
