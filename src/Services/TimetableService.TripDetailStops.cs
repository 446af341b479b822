/*
 * Builds the ordered stop list for one trip. It loads the trip's stops with their stop, platform
 * and zone data and projects each one to a DTO. It then reads the trip's line and passes the list
 * on for guaranteed-connection enrichment.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using SOLNOZO.Timetable.EFModels.Global.Entity;
using SOLNOZO.Shared.Contracts.TimeTable.DTOs;
using SOLNOZO.Timetable.Services.Interface;

namespace SOLNOZO.Timetable.Services;

public partial class TimetableService : ITimetableService
{
    public async Task<List<TripDetailDto>> GetTripDetailAsync(Guid tripId)
    {
        using var context = _GlobalContextFactory();
        // The context is disposed when the method exits, so both queries below must finish within
        // this scope.
        context.Database.SetCommandTimeout(60);

        // Only rows with Passing equal to 0 are kept, and they are sorted by the line stop's
        // StopOrder, so the DTO list follows route order.
        var query = context.TripStop
            .Include(ts => ts.LineStop)
            .Include(ts => ts.LineStop.Stop)
            .Include(ts => ts.LineStop.Stop.TransportPoint)
            .Include(ts => ts.Platform)
            .Include(ts => ts.Platform.TransportPoint)
            .Include(ts => ts.Platform.PlatformZone)
                .ThenInclude(pz => pz.Zone)
            .Where(ts => ts.TripId == tripId && ts.Passing == 0)
            .OrderBy(ts => ts.LineStop.StopOrder);

        // Seconds are added to midnight, so an ArrivalSec of 30600 becomes 08:30. When there is a
        // platform, its coordinates are used; otherwise the stop's coordinates are.
        // PlatformStopEqual is true only when the platform's parent point lists this stop.
        var result = await query.Select(ts => new TripDetailDto
        {
            TripStopId = ts.TripStopId,
            StopOrder = ts.LineStop.StopOrder,
            StopId = ts.LineStop.StopId,
            StopName = ts.LineStop.Stop.TransportPoint.Name,
            PlatformName = ts.Platform != null ? ts.Platform.TransportPoint.Name : null,
            PlatformNumber = ts.Platform != null ? ts.Platform.Number : null,
            PlatformStopEqual = ts.Platform != null && ts.Platform.TransportPoint.Parent != null ? ts.Platform.TransportPoint.Parent.Stop.Any(x => x.StopId == ts.LineStop.StopId) : false,
            Arrival = TimeOnly.MinValue.Add(TimeSpan.FromSeconds(ts.ArrivalSec)),
            Departure = TimeOnly.MinValue.Add(TimeSpan.FromSeconds(ts.DepartureSec)),
            Distance = ts.Distance,
            TariffDistance = ts.TariffDistance,
            Flag = ts.Flag,
            ZoneNumbers = ts.Platform != null ? ts.Platform.PlatformZone.OrderBy(pz => pz.Zone.Number).Select(pz => pz.Zone.Number).ToList() : null,
            Latitude = ts.Platform != null
                ? (ts.Platform.TransportPoint.Latitude.HasValue ? (double)ts.Platform.TransportPoint.Latitude.Value : (double?)null)
                : (ts.LineStop.Stop.TransportPoint.Latitude.HasValue ? (double)ts.LineStop.Stop.TransportPoint.Latitude.Value : (double?)null),
            Longitude = ts.Platform != null
                ? (ts.Platform.TransportPoint.Longitude.HasValue ? (double)ts.Platform.TransportPoint.Longitude.Value : (double?)null)
                : (ts.LineStop.Stop.TransportPoint.Longitude.HasValue ? (double)ts.LineStop.Stop.TransportPoint.Longitude.Value : (double?)null)
        }).ToListAsync();

        // The trip is read in a second query, without tracking, only to reach its line's number
        // and TimeTableDataId.
        var trip = await context.Trip
            .AsNoTracking()
            .Include(t => t.LineDirection.Line)
            .FirstOrDefaultAsync(t => t.TripId == tripId);

        // If no trip row matches, the stop list is returned without enrichment.
        if (trip != null)
        {
            await EnrichStopsWithGuaranteedConnectionsAsync(result, trip.LineDirection.Line.Number, trip.Number, trip.LineDirection.Line.TimeTableDataId);
        }

        // The list is empty when the trip has no stops with Passing equal to 0.
        return result;
    }
}
