/*
 * Loads every stop ordered by transport point name and attaches each stop's zone numbers and stop
 * groups. Three queries run at the same time, and their results are combined in memory. Zone rows
 * are keyed by the parent transport point of each platform, which is matched against the stop's
 * TransportPointId. Stop group rows are keyed by StopId. Coordinates are narrowed to float? in the
 * final projection.
 */
using Microsoft.EntityFrameworkCore;
using SOLNOZO.Shared.Contracts.TimeTable.DTOs;
using SOLNOZO.Timetable.Services.Interface;
using CityTransport = SOLNOZO.Timetable.EFModels.Global.Entity.CityTransport;
using Stop = SOLNOZO.Timetable.EFModels.Global.Entity.Stop;
using StopDto = SOLNOZO.Timetable.EFModels.Global.Entity.StopDto;

namespace SOLNOZO.Timetable.Services;

public partial class TimetableService : ITimetableService
{
    /// <summary>
    /// Returns an empty list when there are no stops. A stop with no zones or groups gets null for
    /// Zones or StopGroups, because GetValueOrDefault returns null when the key is missing.
    /// </summary>
    public async Task<List<StopDto>> GetStops()
    {
        // Each query gets its own context because a single EF Core DbContext does not allow
        // concurrent async operations, and Task.WhenAll below runs all three at once.
        using var dc = _GlobalContextFactory();
        using var dcZones = _GlobalContextFactory();
        using var dcStopGroups = _GlobalContextFactory();
        // The 60-second timeout is set on each context separately, so every parallel query gets
        // the same limit.
        dc.Database.SetCommandTimeout(60);
        dcZones.Database.SetCommandTimeout(60);
        dcStopGroups.Database.SetCommandTimeout(60);

        // Один запрос — только выбранные поля
        var stopsTask = dc.Stop
            .AsNoTracking()
            .OrderBy(x => x.TransportPoint.Name)
            .Select(s => new
            {
                s.StopId,
                s.SubZoneId,
                s.StopTypeId,
                s.Seasonal,
                s.TransportPointId,
                AgencyId = s.TransportPoint.AgencyId ?? Guid.Empty,
                Name = s.TransportPoint.Name,
                Latitude = s.TransportPoint.Latitude,
                Longitude = s.TransportPoint.Longitude,
                AgencyName = s.TransportPoint.Agency.Name,
                ExternalKey = s.TransportPoint.ExternalKey,
                StopTypeName = s.StopType.Name,
                CityTransportName = s.TransportPoint.CityTransport.Name,
                MunicipalityName = s.TransportPoint.Municipality.Name,
                MunicipalityShortName = s.TransportPoint.Municipality.ShortName,
                TripCount = s.TripCount,
            })
            .ToListAsync();

        // Зоны
        var zonesTask = dcZones.Platform
            .AsNoTracking()
            .Where(p => p.TransportPoint.Parent.Stop.Any())
            .SelectMany(p => p.PlatformZone, (p, pz) => new
            {
                ParentId = p.TransportPoint.ParentId,
                ZoneNumber = pz.Zone.Number,
            })
            .Distinct() // ДО вычисления строки
            .ToListAsync();

        // StopGroups — сначала в память, разворачиваем без join/дублей
        var stopGroupsTask = dcStopGroups.StopGroup
            .AsNoTracking()
            .SelectMany(sg => sg.Stop.Select(s => new { s.StopId, sg.StopGroupId, sg.Name }))
            .ToListAsync();

        // Once WhenAll completes, reading .Result on each task no longer blocks.
        await Task.WhenAll(stopsTask, zonesTask, stopGroupsTask);

        // The zone rows were made distinct in SQL, so a zone shared by several platforms of one
        // stop appears once. For example, pairs (P,3), (P,1), (P,3) reduce to two rows and become
        // "1, 3" for parent P.
        var stops = stopsTask.Result;
        if (!stops.Any()) return [];

        // Собираем строковые зоны в памяти: "1, 2, 3"
        var zonesByStopTpId = zonesTask.Result
            .Where(z => z.ParentId.HasValue)
            .GroupBy(z => z.ParentId!.Value)
            .ToDictionary(g => g.Key, g => string.Join(", ", g.Select(z => z.ZoneNumber).OrderBy(n => n)));

        // The SelectMany above yields one row per stop-group membership, so a stop that belongs to
        // three groups gets a list of three StopGroupDto entries.
        var stopGroupsByStopId = stopGroupsTask.Result
            .GroupBy(x => x.StopId)
            .ToDictionary(g => g.Key, g => g.Select(sg => new StopGroupDto
            {
                StopGroupId = sg.StopGroupId,
                Name = sg.Name
            }).ToList());

        // Проекция в DTO
        return [.. stops.Select(stop => new StopDto
        {
            StopId = stop.StopId,
            SubZoneId = stop.SubZoneId,
            StopTypeId = stop.StopTypeId,
            Seasonal = stop.Seasonal,
            TransportPointId = stop.TransportPointId,
            AgencyId = stop.AgencyId,
            Name = stop.Name,
            Latitude = (float?)stop.Latitude,
            Longitude = (float?)stop.Longitude,
            AgencyName = stop.AgencyName,
            ExternalKey = stop.ExternalKey,
            StopTypeName = stop.StopTypeName,
            CityTransportName = stop.CityTransportName,
            MunicipalityName = stop.MunicipalityName,
            MunicipalityShortName = stop.MunicipalityShortName,
            TripCount = stop.TripCount,
            Zones = zonesByStopTpId.GetValueOrDefault(stop.TransportPointId),
            StopGroups = stopGroupsByStopId.GetValueOrDefault(stop.StopId),
        })];
    }
}
