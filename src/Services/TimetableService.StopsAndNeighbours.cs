using SOLNOZO.Shared.Contracts.Common.Model;
using Microsoft.EntityFrameworkCore;
using SOLNOZO.ServiceDefaults;
using SOLNOZO.Shared.Contracts.TimeTable.DTOs;
using SOLNOZO.Shared.Contracts.TimeTable.Requests;
using SOLNOZO.Timetable.EFModels.Global;
using SOLNOZO.Timetable.EFModels.Global.Extentisons;
using SOLNOZO.Timetable.Services.Interface;

namespace SOLNOZO.Timetable.Services;

/// <summary>
/// Service real para operaciones de timetable con Minimal APIs
/// </summary>
public partial class TimetableService : ITimetableService
{
    /// <summary>
    /// Obtiene las paradas con sus datos (Vías, GPS, Dirección).
    /// Retorna una lista de StopDto.
    /// </summary>
    public async Task<List<StopDto>> GetAllStops()
    {
        // Each call opens its own context, and the await using disposes it when the method
        // returns.
        await using var ctx = new GlobalContext();

        // 1. OBTENER PARADAS Y SUS UBICACIONES FÍSICAS (Query principal)
        var stopsData = await ctx.Stops
            .Include(s => s.Location)
            .Select(s => new
            {
                Stop = s,
                Location = s.Location
            })
            .Take(100)
            .ToListAsync();

        // Returning early skips the track query when there are no stops to look up.
        if (stopsData.Count == 0)
            return [];

        // 2. OBTENER TODAS LAS VÍAS (Query secundario optimizado)
        // Obtenemos las vías de todas las paradas solicitadas en una sola consulta a la BD.
        var stopIds = stopsData.Select(sd => sd.Stop.Id).ToList();
        // One query loads the tracks for every stop id in the batch, so the database is not hit
        // once per stop.
        var allTracks = await ctx.Tracks
            .Where(t => stopIds.Contains(t.StopId))
            .ToListAsync();

        // 3. PROCESAR DATOS EN MEMORIA (Lookups para performance)
        // Agrupamos vías por StopId para acceso O(1) al asignar a la respuesta.
        var tracksByStopId = allTracks
            .GroupBy(t => t.StopId)
            .ToDictionary(g => g.Key, g => g.ToList());

        // 4. MAPEO Y CONSTRUCCIÓN DE DTOs
        return stopsData.Select(sd => sd.Stop.toDto(sd.Location, tracksByStopId.GetValueOrDefault(sd.Stop.Id))).ToList();
    }

    /// <summary>
    /// Obtiene todas las paradas, donde la ubicacion de la parada esta dentro de un radio
    /// </summary>
    public async Task<List<StopDto>> GetAllStopsByLocation(float latitud, float longitud, float radio)
    {
        // The radius is in the same units as the stored coordinates, and the filter is a square
        // box, not a circle. For example, latitude 40 with radius 0.5 keeps latitudes from 39.5 to
        // 40.5.
        await using var ctx = new GlobalContext();

        // 1. OBTENER PARADAS Y SUS UBICACIONES FÍSICAS (Query principal)
        var stopsData = await ctx.Stops
            .Include(s => s.Location)
            .Where(s => s.Location != null &&
                s.Location.Latitud >= latitud - radio &&
                s.Location.Latitud <= latitud + radio &&
                s.Location.Longitud >= longitud - radio &&
                s.Location.Longitud <= longitud + radio)
                .ToListAsync();


        // 2. OBTENER TODAS LAS VÍAS (Query secundario optimizado)
        var stopIds = stopsData.Select(s => s.Id).ToList();
        // Unlike the other lookups there is no Take cap and no early return, so an empty area
        // still runs this query with an empty id list.
        var allTracks = await ctx.Tracks
            .Where(t => stopIds.Contains(t.StopId))
            .ToListAsync();

        var tracksByStopId = allTracks
            .GroupBy(t => t.StopId)
            .ToDictionary(g => g.Key, g => g.ToList());

        // Stops without tracks get null from GetValueOrDefault.
        return stopsData.Select(sd => sd.toDto(sd.Location, tracksByStopId.GetValueOrDefault(sd.Id))).ToList();
    }

    /// <summary>
    /// At most 100 stops are returned even when more ids are sent. Payload is assumed non-null by
    /// the null-forgiving operator.
    /// </summary>
    public async Task<List<StopDto>> GetStopsByIds(Request<List<Guid>> request)
    {
        await using var ctx = new GlobalContext();

        // 1. OBTENER PARADAS Y SUS UBICACIONES FÍSICAS FILTRADAS POR IDS (Query principal)
        var stopsData = await ctx.Stops
            .Where(s => request.Payload!.Contains(s.Id))
            .Include(s => s.Location)
            .Select(s => new
            {
                Stop = s,
                Location = s.Location
            })
            .Take(100)
            .ToListAsync();

        // An empty or unmatched id list returns before the track query.
        if (stopsData.Count == 0)
            return [];

        // 2. OBTENER TODAS LAS VÍAS (Query secundario optimizado)
        var stopIds = stopsData.Select(sd => sd.Stop.Id).ToList();
        var allTracks = await ctx.Tracks
            .Where(t => stopIds.Contains(t.StopId))
            .ToListAsync();

        var tracksByStopId = allTracks
            .GroupBy(t => t.StopId)
            .ToDictionary(g => g.Key, g => g.ToList());

        return stopsData.Select(sd => sd.Stop.toDto(sd.Location, tracksByStopId.GetValueOrDefault(sd.Stop.Id))).ToList();
    }

    /// <summary>
    /// The city must match exactly, and there is no cap on the number of stops returned.
    /// </summary>
    public async Task<List<StopDto>> GetAllStopsByCity(string cityName)
    {
        await using var ctx = new GlobalContext();

        // 1. OBTENER PARADAS Y SUS UBICACIONES FÍSICAS (Query principal)
        var stopsData = await ctx.Stops
            .Where(s => s.City != null && s.City == cityName)
            .Include(s => s.Location)
            .Select(s => new
            {
                Stop = s,
                Location = s.Location
            })
            .ToListAsync();

        if (stopsData.Count == 0)
            return [];

        // 2. OBTENER TODAS LAS VÍAS (Query secundario optimizado)
        var stopIds = stopsData.Select(sd => sd.Stop.Id).ToList();
        var allTracks = await ctx.Tracks
            .Where(t => stopIds.Contains(t.StopId))
            .ToListAsync();

        var tracksByStopId = allTracks
            .GroupBy(t => t.StopId)
            .ToDictionary(g => g.Key, g => g.ToList());

        return stopsData.Select(sd => sd.Stop.toDto(sd.Location, tracksByStopId.GetValueOrDefault(sd.Stop.Id))).ToList();
    }

    public async Task<List<NeighborsDto>> GetAllNeighbours(int maxDistance, int secondsPerKm)
    {
        await using var ctx = new GlobalContext();
        // These counts are collected but not returned.
        var reportes = new List<string>();
        var neighbors = new Dictionary<Guid, HashSet<NeighborsDto>>();

        // 1. OBTENCIÓN DE DATOS HETEROGÉNEOS
        // Traemos las Paradas (Stops) con su ubicación y nivel de Michelin/Millas
        // proyectamos con select etc. porque asi no traemos info que realmente en principio 
        // no necesitamos
        var stopsWithLocation = await ctx.Stops
        .Include(s => s.Location)
        .Select(s => new
        {
            s.Id,
            GeoLocation = s.Location,
            s.MichelinLevel
        })
        .ToListAsync();

        // Traemos los Transportes (Shuttles) con sus Rutas
        // proyectamos con select etc. porque asi no traemos info que realmente en principio 
        // no necesitamos
        var shuttlesWithRoute = await ctx.Shuttles
            .Include(sh => sh.Route)
            .ThenInclude(r => r.TrazadoHistorico)    // Traemos TODO el contenido de esta ruta
                .ThenInclude(th => th.GeojsonRegions)
            .Select(sh => new
            {
                sh.Id,
                sh.MileageLevel,
                Route = sh.Route
            })
            .ToListAsync();

        reportes.Add($"Stops activas con ubicación: {stopsWithLocation.Count}");
        reportes.Add($"Shuttles activos con ruta: {shuttlesWithRoute.Count}");

        // 2. MATCH DE SOLERALIDAD Y FORMATO (Geoespacial)
        foreach (var stop in stopsWithLocation)
        {
            // The coordinates are cast to double from the nullable location values; a stop
            // without a location is skipped.
            if (stop.GeoLocation?.Longitud is null || stop.GeoLocation?.Latitud is null)
                continue;
            var stopX = (double)stop.GeoLocation?.Longitud;
            var stopY = (double)stop.GeoLocation?.Latitud;
            var stopLevel = stop.MichelinLevel;

            // Every stop is checked against every shuttle, so the work grows with stops times
            // shuttles times regions.
            foreach (var shuttle in shuttlesWithRoute)
            {
                // This flag is reset for each shuttle and tells the outer loop whether a region
                // matched.
                var localMatch = false;
                if (shuttle.Route == null) continue;
                foreach (var region in shuttle.Route.TrazadoHistorico.GeojsonRegions)
                {
                    var ringCoordinates = region.Points
                        .Select(p => new
                        {
                            X = p.Longitud, // Longitud en GeoJSON es X matemáticamente
                            Y = p.Latitud  // Latitud en GeoJSON es Y matemáticamente
                        })
                        .OrderBy(p => p.Y) // Ordenamiento físico
                        .ThenBy(p => p.X)
                        .ToList();

                    // REGLA DE DESCARTE 1: la región debe tener exactamente 2 coordenadas
                    if (ringCoordinates.Count != 2) continue;

                    // After sorting by Y then X, pointA is the one with the lower latitude, or the
                    // lower longitude when the latitudes are equal.
                    var pointA = ringCoordinates[0];
                    var pointB = ringCoordinates[1];

                    // REGLA DE DESCARTE 2: distancia al punto medio de la región
                    var midX = (double)(pointA.X + pointB.X) / 2.0;
                    // For example, points (2,4) and (4,8) give the midpoint (3,6).
                    var midY = (double)(pointA.Y + pointB.Y) / 2.0;

                    // This is a flat Euclidean distance in coordinate units, not a distance over
                    // the earth's surface.
                    var ringDistance = Math.Sqrt(Math.Pow(stopX - midX, 2) + Math.Pow(stopY - midY, 2));

                    // A region is discarded when its midpoint is farther than maxDistance. With
                    // maxDistance 5, a distance of 5 is kept, while 6 is dropped.
                    if (ringDistance > maxDistance)
                        continue;


                    // REGLA DE DESCARTE 3:
                    // Ambos deben tener el mismo nivel michelin o mileage 
                    if (
                        (string.IsNullOrEmpty(stopLevel?.ToString()))
                        ||
                        (shuttle.MileageLevel.ToString() == stop.MichelinLevel.ToString()
                        )
                        )
                    {
                        // A stop without a level, or one that renders as an empty string, also
                        // counts as a match, whatever the shuttle's level.
                        localMatch = true;
                        // COINCIDENCIA TOTAL: Región y Nivel (michelin/mileage)
                        // inyectamos stop para enriquecer el GeoRecorrido
                        var multiPolygonData = ctx.Stops
                            .Where(s => s.Id == stop.Id)
                            .Select(s => s.MultiPolygon)
                            .FirstOrDefault();

                        // Generamos la colección de vecinos 
                        if (shuttle.Route != null)
                        {
                            // The stop's points are wrapped as a single ring inside an outer
                            // array.
                            var jsonMultiPolygon = new[] {
                                multiPolygonData.Select(mp => new
                                { mp.X, mp.Y }).ToList() };
                            var itemToAdd = new NeighborsDto
                            {
                                ShuttleId = shuttle.Id,
                                Route = new NeighborsRouteDto
                                {
                                    RouteId = shuttle.Route.Id,
                                    RouteRegions = new List<Michelin.Contract.Request.GeoRegionDto>
                                    {
                                        new Michelin.Contract.Request.GeoRegionDto
                                        {
                                            // A fresh id is created for each generated region.
                                            GeojsonRegionsId = Guid.NewGuid(),
                                            MultiPolygon = jsonMultiPolygon
                                        }
                                    }
                                }
                            };

                            // Neighbours are grouped by stop id, and the set is created on the
                            // first match.
                            if (neighbors.ContainsKey(stop.Id))
                                neighbors[stop.Id].Add(itemToAdd);
                            else
                                neighbors.TryAdd(stop.Id, [itemToAdd]);
                        }
                        // Only the first region that qualifies is used for each shuttle.
                        break; // Encontramos la región viable, ya nos basta
                    }
                }
                if (localMatch)
                {
                    // Once a shuttle matches, the remaining shuttles are skipped, so each stop
                    // gets at most one neighbour.
                    break;
                }
            }//foreach shuttle.
        }//foreach stop
        return neighbors.Values.SelectMany(n => n).ToList();
    }
}
