/*
 * Reads lines, trips and trip stops of the timetable from a database context that each method
 * creates through the injected factory and disposes when it returns. Line queries filter by agency
 * and date or by one timetable data set, then fill in city transport names with one more lookup
 * over the distinct ids. Trip stop details are mapped into DTOs ordered by departure second. When
 * the trip's number, its line number and its timetable data id are all known, guaranteed
 * connections are read in two queries and then split out to each stop in memory.
 */
using Mapster;
using Microsoft.EntityFrameworkCore;
using SOLNOZO.Shared.Contracts.TimeTable.DTOs;
using SOLNOZO.Timetable.EFModels.Global;
using SOLNOZO.Timetable.EFModels.Global.Entity;
using SOLNOZO.Timetable.Services.Interface;

namespace SOLNOZO.Timetable.Services;

public partial class TimetableService : ITimetableService
{
    /// <summary>
    /// Called once per method, so each call works on its own context; the service keeps no context
    /// between calls.
    /// </summary>
    private readonly Func<GlobalContext> _GlobalContextFactory;

    /// <summary>
    /// The caller gets a new context and must dispose it, whereas the methods below dispose theirs
    /// through using.
    /// </summary>
    public GlobalContext CreateDbContext() => _GlobalContextFactory();

    public TimetableService(Func<GlobalContext> GlobalContextFactory)
    {
        _GlobalContextFactory = GlobalContextFactory;
    }

    #region Lines, trips and guaranteed connections


    public async Task<List<LineDto>> GetLines(Guid agencyId, DateOnly date = default, CancellationToken ct = default)
    {
        using var _context = _GlobalContextFactory();
        // Sets a 60-second command timeout on this context only, for the queries that follow.
        _context.Database.SetCommandTimeout(60);

        // default(DateOnly) is 0001-01-01, so leaving out the date means today's local date.
        if (date == default)
            date = DateOnly.FromDateTime(DateTime.Now);

        // This is midnight at the start of the date. TimeTableData validity is half-open:
        // ValidFrom is inclusive and ValidTo is exclusive, so a data set whose ValidTo is that
        // midnight is left out. Line validity is inclusive at both ends, with a null ValidTo
        // meaning open-ended. A null State counts as 0.
        var dateTime = date.ToDateTime(TimeOnly.MinValue);

        var result = await _context.Line
            .AsNoTracking()
            .Where(x =>
                x.TimeTableData.AgencyId == agencyId &&
                x.ValidFrom <= date &&
                (x.ValidTo == null || x.ValidTo >= date) &&
                (x.TimeTableData.State ?? (byte)0) == 0 &&
                x.TimeTableData.ValidFrom <= dateTime &&
                x.TimeTableData.ValidTo > dateTime)
            .ProjectToType<LineDto>()
            .ToListAsync(ct);

        // Returns early so the city transport lookup does not run.
        if (result.Count == 0)
            return new List<LineDto>();

        // Načíst CityTransportName pro všechny linky
        await EnrichCityTransportNamesAsync(_context, result, ct);

        // Sorts in memory after enrichment, so the query itself carries no order.
        return result.OrderBy(x => x.Number).ToList();
    }

    /// <summary>
    /// Vrací linky podle TimeTableData.Id.
    /// </summary>
    public async Task<List<LineDto>> GetLinesByTimeTableDataId(Guid timeTableDataId, CancellationToken ct = default)
    {
        using var _context = _GlobalContextFactory();
        _context.Database.SetCommandTimeout(60);

        // There is no date filter, so every line of the set whose State is null or 0 is returned.
        var result = await _context.Line
            .AsNoTracking()
            .Where(x =>
                x.TimeTableDataId == timeTableDataId &&
                (x.TimeTableData.State ?? (byte)0) == 0)
            .ProjectToType<LineDto>()
            .ToListAsync(ct);

        if (result.Count == 0)
            return new List<LineDto>();

        // Načíst CityTransportName pro všechny linky
        await EnrichCityTransportNamesAsync(_context, result, ct);

        return result.OrderBy(x => x.Number).ToList();
    }

    /// <summary>
    /// Načte názvy CityTransport pro seznam linek.
    /// </summary>
    private static async Task EnrichCityTransportNamesAsync(GlobalContext context, List<LineDto> lines, CancellationToken ct)
    {
        // Lines without a CityTransportId are skipped and keep whatever name was mapped. Distinct
        // keeps each id once in the IN list.
        var cityTransportIds = lines
            .Where(x => x.CityTransportId.HasValue)
            .Select(x => x.CityTransportId!.Value)
            .Distinct()
            .ToList();

        if (cityTransportIds.Count == 0)
            return;

        var cityTransports = await context.CityTransport
            .AsNoTracking()
            .Where(x => cityTransportIds.Contains(x.CityTransportId))
            .ToDictionaryAsync(x => x.CityTransportId, x => x.Name, ct);

        // A line whose id has no matching CityTransport row keeps its mapped CityTransportName.
        foreach (var line in lines)
        {
            if (line.CityTransportId.HasValue &&
                cityTransports.TryGetValue(line.CityTransportId.Value, out var name))
            {
                line.CityTransportName = name;
            }
        }
    }

    public async Task<List<TripStop>> GetLineTripsAndStops(Guid lineId, byte direction)
    {
        using var _context = _GlobalContextFactory();
        _context.Database.SetCommandTimeout(60);
        // Picks the trips of one line and direction and flattens them into their TripStop rows,
        // with no tracking switched off. The filtered TripSign include puts signs with a null
        // SignRegisterID last by using int.MaxValue, then orders by Symbol. For example, register
        // ids 2, null, 1 load as 1, 2, null. The query gives the returned stops no order.
        return await _context.Trip
            .Include(a => a.TripStop)
            .Include(a => a.LineDirection)
            .Where(x => x.LineDirection.LineId == lineId && x.LineDirection.Direction == direction)
            .SelectMany(t => t.TripStop) // <<< "vysype" všechny TripStop ze všech Trip
            .Include(a => a.LineStop)
            .Include(a => a.LineStop.Stop)
            .Include(a => a.LineStop.Stop.TransportPoint)
            .Include(a => a.Platform)
            .Include(a => a.Platform.TransportPoint)
            .Include(a => a.Platform.PlatformZone)
            .ThenInclude(pz => pz.Zone)
            .Include(a => a.Trip)
            .ThenInclude(tr => tr.LineDirection)
            .ThenInclude(ld => ld.Line)
            .ThenInclude(l => l.TimeTableData)
            .Include(a => a.Trip.TripSign.OrderBy(ts => ts.SignRegisterID == null ? int.MaxValue : ts.SignRegisterID).ThenBy(ts => ts.Symbol))
            .ThenInclude(ts => ts.SignRegister)
            .ToListAsync();
    }

    /// <summary>
    /// Načte kompletní data cest podle seznamu trip_id (GUID).
    /// </summary>
    public async Task<List<Trip>> GetTripsByIds(IEnumerable<Guid> tripIds)
    {
        using var _context = _GlobalContextFactory();
        _context.Database.SetCommandTimeout(60);

        // A null input gives null here, which returns an empty list. Empty GUIDs and duplicates
        // are dropped, so [a, a, Guid.Empty] becomes [a].
        var ids = tripIds?.Where(id => id != Guid.Empty).Distinct().ToList();
        if (ids == null || !ids.Any())
            return new List<Trip>();

        return await _context.Trip
            .Where(t => ids.Contains(t.TripId))
            .Include(t => t.LineDirection)
                .ThenInclude(ld => ld.Line)
            .ToListAsync();
    }

    /// <summary>
    /// Načte zastávky trasy z DB (TripStop + související entity).
    /// </summary>
    public async Task<List<TripDetailDto>> GetTripStops(Guid tripId)
    {
        using var _context = _GlobalContextFactory();
        _context.Database.SetCommandTimeout(60);

        // The trip is read only for its number, line number and timetable data id. If no trip
        // matches, this is null, the connection step below is skipped, and the stop list is still
        // returned.
        var tripEntity = await _context.Trip
            .Where(t => t.TripId == tripId)
            .Include(t => t.LineDirection)
                .ThenInclude(ld => ld.Line)
                    .ThenInclude(l => l.TimeTableData)
            .FirstOrDefaultAsync();

        // Ordering by DepartureSec gives the stops in running order.
        var list = await _context.TripStop
            .Where(ts => ts.TripId == tripId)
            .Include(ts => ts.LineStop)
                .ThenInclude(ls => ls.Stop)
                    .ThenInclude(s => s.TransportPoint)
            .Include(ts => ts.Platform)
                .ThenInclude(p => p.TransportPoint)
            .Include(ts => ts.Platform.PlatformZone)
                .ThenInclude(pz => pz.Zone)
            .OrderBy(ts => ts.DepartureSec)
            .ToListAsync();

        // Departure counts seconds from midnight, so 3725 becomes 01:02:05. TimeOnly.Add wraps
        // past 24 hours, so 90000 gives 01:00:00. A missing platform point name shows as "???",
        // and a missing point code shows as an empty string.
        var result = list.Select(ts => new TripDetailDto
        {
            TripStopId = ts.TripStopId,
            TripId = ts.TripId,
            StopId = ts.LineStop?.Stop?.StopId,
            PlatformId = ts.PlatformId,

            Departure = TimeOnly.MinValue.Add(TimeSpan.FromSeconds(ts.DepartureSec)),
            DepartureTimeFromDestination = ts.DepartureTimeFromDestination?.ToString(@"hh\:mm\:ss"),
            TotalMinutes = ts.TotalMinutes,

            DepartureMinute = ts.DepartureMinute,
            DepartureHour = ts.DepartureHour,

            StopOrder = ts.StopOrder ?? 0,

            IsEntry = ts.LineStop.IsEntry,

            StopName = ts.Platform?.TransportPoint?.Name ?? "???",
            PointCode = ts.Platform?.TransportPoint?.ExternalKey ?? "",

            Latitude = (double?)ts.LineStop?.Stop?.TransportPoint?.Latitude,
            Longitude = (double?)ts.LineStop?.Stop?.TransportPoint?.Longitude,

            ZoneNumbers = ts.Platform?.PlatformZone?
                .Where(pz => pz.Zone is not null)
                .Select(pz => pz.Zone!.Number)
                .ToList(),

            StopMessage = ts.LineStop?.Stop?.TransportPoint?.Message,
            DepartureMessage = ts.LineStop?.DepartureMessage,
            ArrivalMessage = ts.LineStop?.ArrivalMessage,
            TextMessage = ts.LineStop?.Stop?.TransportPoint?.TextMessage,
            PlatformMessage = ts.Platform?.Message,

            // Informace o přestupech (zatím prázdné - budou načteny v další metodě)
            TransferConnections = null,
            ConnectedTrips = null
        }).ToList();

        // Zero and Guid.Empty stand for data missing from the trip chain.
        var tripNumber = tripEntity?.Number ?? 0;
        var lineNumber = tripEntity?.LineDirection?.Line?.Number ?? 0;
        var timeTableDataId = tripEntity?.LineDirection?.Line?.TimeTableDataId ?? Guid.Empty;
        // Connections are looked up only when all three keys are known. Otherwise
        // TransferConnections and ConnectedTrips stay null.
        if (tripNumber > 0 && lineNumber > 0 && timeTableDataId != Guid.Empty)
        {
            await EnrichStopsWithGuaranteedConnectionsAsync(result, lineNumber, tripNumber, timeTableDataId);
        }

        return result;
    }

    /// <summary>
    /// Načte zaručené přestupy a propojené spoje pro danou linku a tripNumber.
    /// </summary>
    /// <param name="timeTableDataId">ID aktivního cestovního řádu</param>
    /// <param name="lineNumber">Číslo linky</param>
    /// <param name="tripNumbers">Čísla spojů</param>
    /// <param name="stopIds">ID zastávek (StopIdInbound a StopIdOutbound z GuaranteedConnection)</param>
    /// <returns>Tuple s přestupy a propojenými spoji</returns>
    public async Task<(List<GuaranteedConnectionDto> Transfers, List<GuaranteedConnectionDto> ConnectedTrips)>
        GetGuaranteedConnectionsAsync(Guid timeTableDataId, int lineNumber, IReadOnlyList<int> tripNumbers, IReadOnlyList<Guid> stopIds)
    {
        // No command timeout is set here, so the context's default applies.
        using var _context = _GlobalContextFactory();

        // Načíst přestupy (kde je inline trip/stop)
        var transfers = await _context.GuaranteedConnection
            .AsNoTracking()
            .Where(gc => gc.TimeTableDataId == timeTableDataId &&
                         gc.LineNumberInbound == lineNumber &&
                         tripNumbers.Contains(gc.TripNumberInbound) &&
                         stopIds.Contains(gc.StopIdInbound))
            .ProjectToType<GuaranteedConnectionDto>()
            .ToListAsync();

        // Načíst propojené spoje (kde je outbound trip/stop)
        var connectedTrips = await _context.GuaranteedConnection
            .AsNoTracking()
            .Where(gc => gc.TimeTableDataId == timeTableDataId &&
                         gc.LineNumberOutbound == lineNumber &&
                         tripNumbers.Contains(gc.TripNumberOutbound) &&
                         stopIds.Contains(gc.StopIdOutbound))
            .ProjectToType<GuaranteedConnectionDto>()
            .ToListAsync();

        // Both lists hold the same DTO type, and the caller tells them apart only by their
        // position in the tuple.
        return (transfers, connectedTrips);
    }

    /// <summary>
    /// Obohatí seznam zastávek o informace o přestupech a propojených spojích.
    /// </summary>
    private async Task EnrichStopsWithGuaranteedConnectionsAsync(
        List<TripDetailDto> stops,
        int lineNumber,
        int tripNumber,
        Guid timeTableDataId)
    {
        // Získat všechna unikátní StopId za tuto cestu
        var stopIds = stops
            .Where(s => s.StopId.HasValue)
            .Select(s => s.StopId!.Value)
            .Distinct()
            .ToList();

        // Načíst veškeré garantované přestupy a propojení najednou
        var (transfers, connectedTrips) = await GetGuaranteedConnectionsAsync(
            timeTableDataId, lineNumber, [tripNumber], stopIds);

        // Pro každou zastávku najít její přestupy a propojení z načtených dat
        foreach (var stop in stops.Where(s => s.StopId.HasValue))
        {
            // Only stops with a StopId reach this point; the others keep null connection lists.
            var stopId = stop.StopId!.Value;

            // Filtering by trip number, stop id and stop order runs in memory over the lists
            // already loaded. This separates a stop that the trip visits twice.
            stop.TransferConnections = GuaranteedConnectionDto.FilterTransfers(transfers, tripNumber, stopId, stop.StopOrder);
            stop.ConnectedTrips = GuaranteedConnectionDto.FilterConnected(connectedTrips, tripNumber, stopId, stop.StopOrder);
        }
    }

    #endregion
}
