/*
 * Data-access contract for timetables, covering lines, trips, stops, platforms, transfers and
 * guaranteed connections. Most members are async queries returning DTOs or entity lists; AddStops
 * is synchronous. CreateDbContext exposes GlobalContext, and one GetPlatforms overload takes a
 * caller-supplied context. The using alias pins PlatformPairDto to the Global.Entity type.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SOLNOZO.Shared.Contracts.TimeTable.DTOs;
using SOLNOZO.Timetable.EFModels.Global;
using SOLNOZO.Timetable.EFModels.Global.Entity;
using PlatformPairDto = SOLNOZO.Timetable.EFModels.Global.Entity.PlatformPairDto;

namespace SOLNOZO.Timetable.Services.Interface
{
    public interface ITimetableService
    {
        /// <summary>
        /// Returns a GlobalContext; how it is created and disposed is up to the implementation.
        /// </summary>
        GlobalContext CreateDbContext();

        /// <summary>
        /// The date defaults to default(DateOnly) when omitted; the agency id has no default.
        /// </summary>
        Task<List<LineDto>> GetLines(
            Guid agencyId,                  // povinné
            DateOnly date = default,
            CancellationToken ct = default  // corektní, čistý (pro EF dotazy a IO operace)
        );

        Task<List<LineDto>> GetLinesByTimeTableDataId(
            Guid timeTableDataId,
            CancellationToken ct = default  // corektní, čistý (pro EF dotazy a IO operace)
        );

        /// <summary>
        /// Fetches trip stops for a single line/direction.
        /// </summary>
        Task<List<TripStop>> GetLineTripsAndStops(System.Guid lineId, byte direction);

        /// <summary>
        /// Loads trips by explicit IDs.
        /// </summary>
        Task<List<Trip>> GetTripsByIds(IEnumerable<Guid> tripIds);

        Task<List<TripDetailDto>> GetTripStops(Guid tripId);

        /// <summary>
        /// All three filters are optional; tripCalendarId defaults to null when omitted.
        /// </summary>
        Task<List<TripValidityDto>> GetTripValidity(Guid tripId, DateOnly? dateFrom, DateOnly? dateTo, Guid? tripCalendarId = null);

        Task<List<StopDto>> GetStops();
        Task<List<PlatformDto>> GetPlatforms(Guid StopId, Guid? agencyID);
        /// <summary>
        /// radius defaults to 800; its unit is set by the implementation.
        /// </summary>
        Task<List<PlatformPairDto>> GetStopTransfers(Guid stopId, Guid? agencyId, double radius = 800);

        /// <summary>
        /// Overload of GetPlatforms that takes a non-nullable agency id and an explicit
        /// GlobalContext and returns Platform entities; the public modifier adds nothing, since
        /// interface members are public by default.
        /// </summary>
        public Task<List<Platform>> GetPlatforms(Guid agencyId, GlobalContext context);

        Task<List<StopShapePointDto>> GetTripModelRoute(Guid tripId);
        Task<List<TripSignDto>> GetTripSigns(Guid tripId);
        Task<TripDetailData> GetTripDetail(Guid tripId);

        Task<List<TimeTableData>> GetTimeTableDatas(Guid? agencyId);
        Task<TimeTableData> GetTimeTableDataById(Guid timeTableDataId);
        /// <summary>
        /// The only synchronous, void member.
        /// </summary>
        void AddStops(IEnumerable<Stop> stops);

        Task<List<TransportPoint>> GetTransportPoints();

        // Garantované návaznosti (GuaranteedConnection)
        Task<(List<GuaranteedConnectionDto> Transfers, List<GuaranteedConnectionDto> ConnectedTrips)> GetGuaranteedConnectionsAsync(
            Guid timeTableDataId, int lineNumber, IReadOnlyList<int> tripNumbers, IReadOnlyList<Guid> stopIds);
    }
}
