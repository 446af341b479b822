/*
 * Reads timetable data for trips and stops: the dates a trip runs, the platforms of a stop or an
 * agency, pairs of nearby platforms for transfers, a trip's route shape and its signs. It also
 * inserts stops. Most methods open their own context from _GlobalContextFactory and dispose it
 * when they return. One GetPlatforms overload instead works on a context supplied by the caller.
 * GetTripDetail builds its result by awaiting GetTripStops, GetTripModelRoute and GetTripSigns one
 * after another.
 */
using Mapster;
using Microsoft.EntityFrameworkCore;
using SOLNOZO.Shared.Contracts.TimeTable.DTOs;
using SOLNOZO.Timetable.EFModels.Global;
using SOLNOZO.Timetable.EFModels.Global.Entity;
using SOLNOZO.Timetable.Services.Interface;
using TypeAdapterConfig = Mapster.TypeAdapterConfig;
using PlatformPairDto = SOLNOZO.Timetable.EFModels.Global.Entity.PlatformPairDto;

namespace SOLNOZO.Timetable.Services;

public partial class TimetableService : ITimetableService
{
    /// <summary>
    /// Returns the days in a half-open range, where dateFrom is included and dateTo is excluded;
    /// for example, a range from day 1 to day 5 yields days 1 to 4. When tripCalendarId is given,
    /// the dates come only from that calendar, and tripId is merely copied into each result.
    /// </summary>
    public async Task<List<TripValidityDto>> GetTripValidity(Guid tripId, DateOnly? dateFrom, DateOnly? dateTo, Guid? tripCalendarId = null)
    {
        using var _context = _GlobalContextFactory();

        // Explicit SQL command timeout (60 s).
        _context.Database.SetCommandTimeout(60);

        // Missing bounds widen the range to all of DateOnly; because the upper bound is exclusive,
        // DateOnly.MaxValue itself can never be returned.
        DateOnly from = dateFrom ?? DateOnly.MinValue;
        DateOnly to = dateTo ?? DateOnly.MaxValue;

        if (tripCalendarId != null)
        {
            var validDates = await _context.TripCalendarValidity
                .Where(x => x.TripCalendarId == tripCalendarId.Value && x.ValidDate >= from && x.ValidDate < to)
                .Select(x => x.ValidDate)
                .ToListAsync();

            return validDates.Select(validDate => new TripValidityDto
            {
                TripId = tripId,
                ValidDate = validDate
            }).ToList();
        }

        var result = await _context.TripValidity
            .Where(x => x.TripId == tripId && x.ValidDate >= from && x.ValidDate < to)
            .Select(x => new TripValidityDto
            {
                TripId = x.TripId,
                ValidDate = x.ValidDate
            })
            .ToListAsync();
            
        return result ?? new List<TripValidityDto>();
    }

    /// <summary>
    /// Works on the caller's context and leaves its lifetime to the caller; it loads every platform
    /// whose transport point belongs to the agency, with the point and the agency eager-loaded.
    /// </summary>
    public async Task<List<Platform>> GetPlatforms(Guid agencyId, GlobalContext context)
    {
        return await context.Platform.Include(x => x.TransportPoint)
            .Include(x => x.TransportPoint.Agency)
            .Where(x => x.TransportPoint.AgencyId == agencyId)
            .ToListAsync();
    }

    /// <summary>
    /// A platform matches when the parent of its transport point has a stop with StopId; a null
    /// agencyID keeps platforms of every agency, and results are sorted by platform Number.
    /// </summary>
    public async Task<List<PlatformDto>> GetPlatforms(Guid StopId, Guid? agencyID)
    {
        using var _context = _GlobalContextFactory();

        // Vždy vracíme platformy zo stanice s daným StopId bez filtrovania podľa datumu.
        var platforms = await _context.Platform
            .Include(x => x.TransportPoint)
                .ThenInclude(tp => tp.Agency)
            .Include(x => x.PlatformZone)
                .ThenInclude(pz => pz.Zone)
            .Where(x => x.TransportPoint.Parent.Stop.Any(y => y.StopId == StopId)
                && (agencyID == null || x.TransportPoint.AgencyId == agencyID))
            .OrderBy(x => x.Number)
            .ToListAsync();

        if (platforms == null || !platforms.Any())
            return new List<PlatformDto>();

        // Zones becomes a sorted list of distinct zone numbers, so zone numbers 3, 1, 3 plus a
        // zone with a null number give "1, 3". A platform with no zone rows gets null.
        return platforms.Select(p => new PlatformDto
        {
            Used = p.Used,
            PlatformId = p.PlatformId,
            Number = p.Number,
            TransportPointId = p.TransportPointId,
            Name = p.TransportPoint?.Name,
            AgencyName = p.TransportPoint?.Agency?.Name,
            Latitude = p.TransportPoint?.Latitude != null ? (double?)p.TransportPoint.Latitude.Value : null,
            Longitude = p.TransportPoint?.Longitude != null ? (double?)p.TransportPoint.Longitude.Value : null,
            ExternalKey = p.TransportPoint?.ExternalKey,
            Zones = p.PlatformZone != null && p.PlatformZone.Any()
                ? string.Join(", ", p.PlatformZone
                    .Select(pz => pz.Zone?.Number)
                    .Where(n => n.HasValue)
                    .Select(n => n.Value)
                    .Distinct()
                    .OrderBy(n => n)
                    .Select(n => n.ToString()))
                : null
        }).ToList();
    }

    /// <summary>
    /// Both distance tests compare GeoLocation.Distance with radiusMeters. The first test runs in
    /// the database and keeps platforms near the stop; the second runs in memory and pairs those
    /// platforms with each other.
    /// </summary>
    public async Task<List<PlatformPairDto>> GetStopTransfers(Guid stopId, Guid? agencyId, double radiusMeters = 800)
    {
        using var _context = _GlobalContextFactory();
        var stop = await _context.Stop.Include(x => x.TransportPoint).FirstOrDefaultAsync(x => x.StopId == stopId);

        // An unknown stop, like a stop without a location, gives an empty list.
        if (stop?.TransportPoint?.GeoLocation is null)
            return new List<PlatformPairDto>();

        var platforms = await _context.Platform.Include(x => x.TransportPoint)
            .Where(x => agencyId == null || x.TransportPoint.AgencyId == agencyId)
            .Where(x => x.TransportPoint.GeoLocation != null && x.TransportPoint.GeoLocation.Distance(stop.TransportPoint.GeoLocation) < radiusMeters)
            .ToListAsync();

        // This is an in-memory cross join, so n platforms cost n·(n−1) distance checks. Each close
        // pair appears twice, as A→B and B→A. The second radius check is needed because two
        // platforms that are each within the radius of the stop can be up to twice the radius
        // apart. The ! operators rely on the GeoLocation != null filter in the query above.
        var pairs = (from p1 in platforms
                     from p2 in platforms
                     where p1.PlatformId != p2.PlatformId
                           && p1.TransportPoint.GeoLocation!.Distance(p2.TransportPoint.GeoLocation!) < radiusMeters
                     select new PlatformPairDto
                     {
                         From = p1,
                         To = p2,
                     }).ToList();

        return pairs;
    }

    /// <summary>
    /// Null or empty input returns before any context is created. Otherwise all stops are inserted
    /// in a single SaveChanges call.
    /// </summary>
    public void AddStops(IEnumerable<Stop> stops)
    {
        if (stops == null || !stops.Any())
            return;

        using var _context = _GlobalContextFactory();
        _context.Stop.AddRange(stops);
        _context.SaveChanges();
    }

    public async Task<List<StopShapePointDto>> GetTripModelRoute(Guid tripId)
    {
        using var _context = _GlobalContextFactory();

        _context.Database.SetCommandTimeout(60);

        var trip = await _context.Trip
            .Where(t => t.TripId == tripId)
            .Include(t => t.LineDirection)
            .ThenInclude(ld => ld.Line)
            .FirstOrDefaultAsync();

        // Only stops with Passing == 0 are kept, in LineStop.StopOrder order, so consecutive
        // entries define the segments of the route.
        var tripStops = await _context.TripStop
            .Include(ts => ts.Platform)
            .Where(ts => ts.TripId == tripId && ts.Passing == 0)
            .OrderBy(ts => ts.LineStop.StopOrder)
            .ToListAsync();

        // The trip must exist because its line's TimeTableDataId selects the shapes below.
        if (!tripStops.Any() || trip == null)
            return new List<StopShapePointDto>();

        var routePoints = new List<StopShapePointDto>();

        // k stops give k−1 segments, and each segment runs its own query. A segment whose platform
        // is null, or that has no stored shape, adds nothing, so the route jumps straight to the
        // next segment that has points.
        for (int i = 0; i < tripStops.Count - 1; i++)
        {
            var fromPlatformId = tripStops[i].PlatformId;
            var toPlatformId = tripStops[i + 1].PlatformId;

            if (fromPlatformId != null && toPlatformId != null)
            {
                // Among shapes for the same platform pair and timetable data, the one with the
                // latest ValidFrom wins, with the highest Version breaking ties; its points are
                // read in their Order sequence.
                var segmentPoints = await _context.StopShape
                    .Include(ss => ss.StopShapePoint)
                    .Where(ss => ss.PlatformFromId == fromPlatformId &&
                                 ss.PlatformToId == toPlatformId && ss.TimeTableDataId == trip.LineDirection.Line.TimeTableDataId)
                    .OrderByDescending(ss => ss.ValidFrom)
                    .ThenByDescending(ss => ss.Version)
                    .Select(ss => ss.StopShapePoint.OrderBy(ssp => ssp.Order).Select(ssp => new StopShapePointDto()
                    {
                        Latitude = ssp.Latitude,
                        Longitude = ssp.Longitude
                    }).ToList())
                    .FirstOrDefaultAsync();

                if (segmentPoints != null && segmentPoints.Any())
                {
                    routePoints.AddRange(segmentPoints);
                }
            }
        }

        return routePoints;
    }

    public async Task<List<TripSignDto>> GetTripSigns(Guid tripId)
    {
        using var _context = _GlobalContextFactory();
        _context.Database.SetCommandTimeout(60);

        // The final sort is by SignRegisterID, with signs lacking a register placed last through
        // int.MaxValue, and then by Symbol.
        return await _context.Trip
            .Include(t => t.TripSign)
            .ThenInclude(ts => ts.SignRegister)
            .Where(t => t.TripId == tripId)
            .SelectMany(t => t.TripSign)
            .OrderBy(ts => ts.Symbol)
            .Select(ts => new TripSignDto
            {
                TripSignId = ts.TripSignId,
                SignRegisterID = ts.SignRegisterID,
                Symbol = ts.Symbol,
                Note = ts.Note,
                TripId = ts.TripId,
                SignRegister = ts.SignRegister == null ? null : new SignRegisterDto
                {
                    SignRegisterID = ts.SignRegister.SignRegisterId,
                    Image = ts.SignRegister.Image,
                    Note = ts.SignRegister.Note,
                    Symbol = ts.SignRegister.Symbol
                }
            })
            .OrderBy(ts => ts.SignRegisterID == null ? int.MaxValue : ts.SignRegisterID)
            .ThenBy(ts => ts.Symbol)
            .ToListAsync();
    }

    /// <summary>
    /// The three parts are read one after another, each through a separate context. An unknown trip
    /// yields empty route points and, because no Trip row matches, an empty sign list.
    /// </summary>
    public async Task<TripDetailData> GetTripDetail(Guid tripId)
    {
        return new TripDetailData
        {
            TripStops = await GetTripStops(tripId),
            RoutePoints = await GetTripModelRoute(tripId),
            TripSigns = await GetTripSigns(tripId)
        };
    }
}
