/*
 * Finds trips that run from one stop to another on a given date from a given time of day, and
 * returns one TripDetailDto for each valid pair. GetTripDetailsAsync opens its own database
 * context and passes it to every helper that reads data. Connections at each stop come from
 * GetConnectionsForStopAsync and are paired by block course and stop sequence. GetTripDetailData
 * then checks each pair against the block courses valid on the date and their course orders, and
 * BasicTripDetailMapAsync builds the DTO. GetRightWeekCodes supplies the weekday flags that these
 * steps use.
 */
using Mapster;
using Microsoft.EntityFrameworkCore;
using NetTopologySuite.Geometries;
using SOLNOZO.dotNET.Controllers;
using SOLNOZO.dotNET.EF;
using SOLNOZO.dotNET.Identities;
using SOLNOZO.dotNET.Logs;
using SOLNOZO.dotNET.Managements;
using SOLNOZO.Shared.Contracts.TimeTable.DTOs;
using SOLNOZO.Timetable.EFModels.L2O.Entity;
using SOLNOZO.Timetable.EFModels.L2O.Enums;
using SOLNOZO.Timetable.Helpers;
using SOLNOZO.Timetable.Services.Interface;

namespace SOLNOZO.Timetable.Services
{
    public partial class TimetableService : ITimetableService
    {
        /// <summary>
        /// Returns an empty list when either stop is missing or lacks a transport point or
        /// municipality. weekDataCode is used only to pick the daily courses. Pairs for which no
        /// detail can be built are dropped, so the result can be shorter than the number of pairs.
        /// </summary>
        public async Task<List<TripDetailDto>> GetTripDetailsAsync(Guid departureStopId, Guid arriveStopId, string? weekDataCode, DateTime date, TimeSpan time)
        {
            List<TripDetailDto> result = [];

            // The context is disposed when this block ends, and the returned DTOs keep references
            // to entities it loaded.
            using (TD_L2O_Context dbContext = new())
            {
                //// určí den v týdnu pro hledané kurzy
                bool[] rightWeekCodes = GetRightWeekCodes(date);

                Stop? departureStop = await dbContext.TD_L2O_Stop_Obj.FirstOrDefaultAsync(s => s.Id == departureStopId);

                Stop? arriveStop = await dbContext.TD_L2O_Stop_Obj.FirstOrDefaultAsync(s => s.Id == arriveStopId);

                if (departureStop is not null && arriveStop is not null &&
                departureStop.TransportPoint is not null && arriveStop.TransportPoint is not null &&
                departureStop.TransportPoint.Municipality is not null && arriveStop.TransportPoint.Municipality is not null)
                {
                    // These daily courses are loaded once and reused for every pair below.
                    List<CourseDaily> courses = await GetCourseDailyForTripsAsync(dbContext, departureStop, arriveStop, date, weekDataCode);

                    List<Connection> departureStopConnections = await GetConnectionsForStopAsync(dbContext, departureStop, date, time, true);

                    // Passing false selects connections flagged IsArrive instead of IsDepart. Both
                    // lists use the same lower time bound.
                    List<Connection> arriveStopConnections = await GetConnectionsForStopAsync(dbContext, arriveStop, date, time, false);

                    List<Connection> departureConnections = [];
                    List<Connection> arriveConnections = [];

                    // Pairs a departure with a later arrival on the same block course. Only the
                    // first matching arrival is taken, and each departure yields at most one pair.
                    foreach (Connection dc in departureStopConnections)
                    {
                        // FirstOrDefault takes the first match in the order the query returned.
                        // With arrivals at sequences 2 and 5 on the same block course and a
                        // departure at 3, only the arrival at 5 qualifies.
                        Connection? ac = arriveStopConnections.FirstOrDefault(c => c.BlockCourseId == dc.BlockCourseId && c.StopSequence > dc.StopSequence);

                        if (ac != null)
                        {
                            departureConnections.Add(dc);
                            arriveConnections.Add(ac);
                        }
                    }

                    // Both lists are filled together, so index i in each list belongs to the same
                    // pair.
                    for (int i = 0; i < departureConnections.Count; i++)
                    {
                        TripDetailDto? data = await GetTripDetailData(dbContext, departureConnections[i], arriveConnections[i], rightWeekCodes, courses, date, departureStop.TransportPoint.Municipality, arriveStop.TransportPoint.Municipality);

                        if (data is not null)
                            result.Add(data);
                    }
                }
            }

            return result;
        }

        #region Private methods

        /// <summary>
        /// Returns a DTO only when both trips exist, a daily course shares a trip with the
        /// departure's block course, and block courses for both connections are valid on the date
        /// with equal course orders. In every other case it returns null.
        /// </summary>
        private static async Task<TripDetailDto?> GetTripDetailData(TD_L2O_Context dbContext, Connection departureConnection, Connection arriveConnection, bool[] rightWeekCodes, List<CourseDaily> courses, DateTime date, Municipality departureMunicipality, Municipality arriveMunicipality)
        {
            Trip? departureTrip = await dbContext.TD_L2O_Trip_Obj.FindAsync(departureConnection.TripId);
            if (departureTrip is null)
                return null;

            Trip? arriveTrip = await dbContext.TD_L2O_Trip_Obj.FindAsync(arriveConnection.TripId);
            if (arriveTrip is null)
                return null;

            // All rows with the departure connection's block course id are loaded. They are used
            // to find the daily course and, below, to pick the row that is valid on the date.
            List<BlockCourse>? blockCourses = await dbContext.TD_L2O_BlockCourse_Obj.Where(bc => bc.Id == departureConnection.BlockCourseId).ToListAsync();

            // The first daily course whose block course has the same trip as any of these rows is
            // taken.
            CourseDaily? course = courses.FirstOrDefault(c => blockCourses != null && blockCourses.Any(b => b.TripId == c.BlockCourse.TripId));
            if (course is null)
                return null;

            // zjištění správného BlockCourse záznamu pro místa odjezdu a příjezdu podle data
            int departureTripCourseOrder = 0;
            int arriveTripCourseOrder = 0;

            bool isFirstCorrectBlockCourse = false;
            bool isSecondCorrectBlockCourse = false;

            // Picks the row whose validity range contains the date and whose Circulation equals
            // the week flag at the date's day index. The DTO is built from this row, not from the
            // two rows queried below.
            BlockCourse? blockCourse = blockCourses.FirstOrDefault(bc =>
            DateOnly.FromDateTime(date) >= bc.ValidFrom &&
            DateOnly.FromDateTime(date) <= bc.ValidTo &&
            rightWeekCodes[(int)(DateTimeHelper.GetDayOfWeekIndex(date))] == bc.Circulation);

            if (blockCourse is not null)
            {
                // Confirms the departure side. The block course must carry the connection's id and
                // be valid on the date. It must also match the departure trip's stop at the
                // connection's sequence on StopId, OpId, OpTripId and TripId.
                BlockCourse? firstBlockCourse = await dbContext.TD_L2O_BlockCourse_Obj
                .FirstOrDefaultAsync(bc =>
                    DateOnly.FromDateTime(date) >= bc.ValidFrom &&
                    DateOnly.FromDateTime(date) <= bc.ValidTo &&
                    rightWeekCodes[(int)DateTimeHelper.GetDayOfWeekIndex(date)] == bc.Circulation &&
                    bc.Id == departureConnection.BlockCourseId &&
                    departureTrip.TripStops.FirstOrDefault(ts => ts.StopSequence == departureConnection.StopSequence.Value) != null &&
                    departureTrip.TripStops.FirstOrDefault(ts => ts.StopSequence == departureConnection.StopSequence.Value)!.StopId == departureConnection.StopId &&
                    departureTrip.TripStops.FirstOrDefault(ts => ts.StopSequence == departureConnection.StopSequence.Value)!.OpId == bc.OpId &&
                    departureTrip.TripStops.FirstOrDefault(ts => ts.StopSequence == departureConnection.StopSequence.Value)!.OpTripId == bc.OpTripId &&
                    departureTrip.TripStops.FirstOrDefault(ts => ts.StopSequence == departureConnection.StopSequence.Value)!.TripId == bc.TripId
                );
                if (firstBlockCourse is not null)
                {
                    // The course order is taken from the block course just found. Without a
                    // course order it counts as 0.
                    departureTripCourseOrder = firstBlockCourse.HasCourseOrder == true ? firstBlockCourse.CourseOrder : 0;

                    isFirstCorrectBlockCourse = true;
                }

                // Makes the same check for the arrival side, using the arrival connection's block
                // course id and the arriving trip's stop at its sequence.
                BlockCourse? secondBlockCourse = await dbContext.TD_L2O_BlockCourse_Obj
                .FirstOrDefaultAsync(bc =>
                    DateOnly.FromDateTime(date) >= bc.ValidFrom &&
                    DateOnly.FromDateTime(date) <= bc.ValidTo &&
                    rightWeekCodes[(int)DateTimeHelper.GetDayOfWeekIndex(date)] == bc.Circulation &&
                    bc.Id == arriveConnection.BlockCourseId &&
                    arriveTrip.TripStops.FirstOrDefault(ts => ts.StopSequence == arriveConnection.StopSequence.Value) != null &&
                    arriveTrip.TripStops.FirstOrDefault(ts => ts.StopSequence == arriveConnection.StopSequence.Value)!.StopId == arriveConnection.StopId &&
                    arriveTrip.TripStops.FirstOrDefault(ts => ts.StopSequence == arriveConnection.StopSequence.Value)!.OpId == bc.OpId &&
                    arriveTrip.TripStops.FirstOrDefault(ts => ts.StopSequence == arriveConnection.StopSequence.Value)!.OpTripId == bc.OpTripId &&
                    arriveTrip.TripStops.FirstOrDefault(ts => ts.StopSequence == arriveConnection.StopSequence.Value)!.TripId == bc.TripId
                );
                if (secondBlockCourse is not null)
                {
                    // The course order is read from the arrival's own block course, so both sides
                    // compare their own values.
                    arriveTripCourseOrder = secondBlockCourse.HasCourseOrder == true ? secondBlockCourse.CourseOrder : 0;

                    isSecondCorrectBlockCourse = true;
                }

                if (isFirstCorrectBlockCourse && isSecondCorrectBlockCourse)
                {
                    // For example, course orders 2 and 2 give a DTO with SubCourse 2, while 2 and
                    // 3 give null. Two block courses without a course order both count as 0 and
                    // match.
                    if (departureTripCourseOrder == arriveTripCourseOrder)
                    {
                        return await BasicTripDetailMapAsync(dbContext, departureConnection, arriveConnection, blockCourse, departureMunicipality, arriveMunicipality, date, arriveTripCourseOrder, course);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Loads the course and trip named by blockCourse and returns null if either is not found.
        /// Mapster maps the Course to the base TripDetailDto, and the remaining fields are set
        /// here. Times come from the two connections, and municipality fields come from the
        /// departure side only.
        /// </summary>
        private static async Task<TripDetailDto?> BasicTripDetailMapAsync(TD_L2O_Context dbContext, Connection departureConnection, Connection arriveConnection, BlockCourse blockCourse, Municipality departureMunicipality, Municipality arriveMunicipality, DateTime date, int tripNumber, CourseDaily course)
        {
            Course? courseObj = await dbContext.TD_L2O_Course_Obj.FindAsync(blockCourse.CourseId);
            if (courseObj is null)
                return null;

            Trip? tripObj = await dbContext.TD_L2O_Trip_Obj.FindAsync(blockCourse.TripId);
            if (tripObj is null)
                return null;

            // získání mapovaného objektu
            TripDetailDto? detailDto = courseObj.Adapt<TripDetailDto>();
            if (detailDto is not null)
            {
                // ArrDepTime is the departure time at the first stop and the arrival time at the
                // second.
                detailDto.DepartureTime = departureConnection.ArrDepTime;
                detailDto.ArriveTime = arriveConnection.ArrDepTime;

                detailDto.TripDate = date;

                // FindAsync yields null for an unknown operator agency, and NetworkName is then
                // null too. NetworkName holds the operator agency's name.
                detailDto.Agency = await dbContext.TD_L2O_Agency_Obj.FindAsync(courseObj.OperatorAgencyId);
                detailDto.NetworkName = detailDto.Agency != null ? detailDto.Agency.Name : null;
                detailDto.CourseType = await dbContext.TD_L2O_CourseType_Obj.FindAsync(courseObj.CourseTypeId);
                detailDto.LowFloor = courseObj.LowFloor;
                // tripNumber is the shared course order from GetTripDetailData, which is 0 when
                // neither block course has one.
                detailDto.SubCourse = tripNumber;

                detailDto.BlockCourseId = blockCourse.Id;
                detailDto.BlockCourse = blockCourse;
                detailDto.CourseId = courseObj.Id;
                detailDto.Course = courseObj;
                detailDto.OperationRelId = course.Id;
                detailDto.OperationRel = course;

                // Line and direction are looked up from the block course's trip.
                detailDto.Line = await dbContext.TD_L2O_Line_Obj.FindAsync(tripObj.LineId);

                detailDto.LineDirection = await dbContext.TD_L2O_LineDirection_Obj.FindAsync(tripObj.LineDirectionId);

                detailDto.RouteName = tripObj.RouteName;
                detailDto.Municipality = departureMunicipality;

                detailDto.MunicipalityShortName = departureMunicipality.ShortName;
                detailDto.MunicipalityName = departureMunicipality.Name;
                detailDto.CityTransport = departureMunicipality.CityTransport;

                return detailDto;
            }

            return null;
        }

        /// <summary>
        /// Resolves a transport point's municipality with two lookups. Returns null when the point,
        /// its MunicipalityId or the municipality row is missing.
        /// </summary>
        private static async Task<Municipality?> GetMunicipalityAsync(TD_L2O_Context dbContext, Guid transportPointId)
        {
            TransportPoint? transportPoint = await dbContext.TD_L2O_TransportPoint_Obj.FindAsync(transportPointId);

            if (transportPoint is not null && transportPoint.MunicipalityId is not null)
            {
                Municipality? municipality = await dbContext.TD_L2O_Municipality_Obj.FindAsync(transportPoint.MunicipalityId);

                if (municipality is not null)
                    return municipality;
            }

            return null;
        }

        /// <summary>
        /// Keeps daily courses whose block course is valid on the date and whose WeekDataCode is
        /// among the ids from the validity helper. These filters run in the database. After
        /// ToListAsync, courses are kept only if the flag at their own Day's index is set and their
        /// state is not Rejected. For a Monday date the flags are set at indexes 0 and 1, so a
        /// course passes only when GetDayOfWeekIndex of its Day returns 0 or 1.
        /// </summary>
        private static async Task<List<CourseDaily>> GetCourseDailyForTripsAsync(TD_L2O_Context dbContext, Stop departureStop, Stop arriveStop, DateTime date, string? weekDataCode)
        {
            //// získá datová rozmezí pro zadané datum
            (Guid[] dataCodeIds, AggregateData[] filteredData) = await CoursesAndBlockCourseHelper.GetValidityRangesAsync(dbContext, date, weekDataCode);

            //// určí den v týdnu pro hledané kurzy
            bool[] rightWeekCodes = GetRightWeekCodes(date);

            //// fitluje kurzy podle správných zastávek, časů, datumu kurzu apod.
            return (await dbContext.TD_L2O_CourseDaily_Obj
               .Include(c => c.BlockCourse)
               .Where(c => date.Date >= c.BlockCourse.ValidFrom.ToDateTime(new TimeOnly()).Date &&
                date.Date <= c.BlockCourse.ValidTo.ToDateTime(new TimeOnly()).Date &&
                dataCodeIds.Contains(c.WeekDataCode))
               .ToListAsync()).Where(c => rightWeekCodes[(int)DateTimeHelper.GetDayOfWeekIndex(c.Day)] && c.State != EValidityState.Rejected).ToList();
        }

        /// <summary>
        /// Sets two adjacent flags out of eight. For DayOfWeek value d it sets indexes d−1 and d,
        /// and Sunday (d = 0) sets 7 and 0. So Monday gives indexes 0 and 1, and Saturday gives 5
        /// and 6.
        /// </summary>
        private static bool[] GetRightWeekCodes(DateTime date)
        {
            bool[] rightWeekCodes = new bool[8];

            // The tuple below lists index 7 first, so Sunday's first true lands at 7. The default
            // arm returns all false and is not reached for defined DayOfWeek values.
            DayOfWeek dayOfWeek = date.DayOfWeek;

            (rightWeekCodes[7], rightWeekCodes[0], rightWeekCodes[1], rightWeekCodes[2], rightWeekCodes[3], rightWeekCodes[4], rightWeekCodes[5], rightWeekCodes[6]) = dayOfWeek switch
            {
                DayOfWeek.Sunday => (true, true, false, false, false, false, false, false),
                DayOfWeek.Monday => (false, true, true, false, false, false, false, false),
                DayOfWeek.Tuesday => (false, false, true, true, false, false, false, false),
                DayOfWeek.Wednesday => (false, false, false, true, true, false, false, false),
                DayOfWeek.Thursday => (false, false, false, false, true, true, false, false),
                DayOfWeek.Friday => (false, false, false, false, false, true, true, false),
                DayOfWeek.Saturday => (false, false, false, false, false, false, true, true),
                _ => (false, false, false, false, false, false, false, false),
            };

            return rightWeekCodes;
        }

        /// <summary>
        /// Returns connections at the stop at or after time, flagged as departures or arrivals
        /// according to isDepartureStop. Each one's trip must exist and have a calendar entry for
        /// this stop. That entry must cover the date, have CirculationDays equal to 1 at the date's
        /// day index and have a CancelledCode other than 1.
        /// </summary>
        private static async Task<List<Connection>> GetConnectionsForStopAsync(TD_L2O_Context dbContext, Stop? stop, DateTime date, TimeSpan time, bool isDepartureStop)
        {
            // A null stop gives an empty list without querying.
            if (stop is null)
                return [];

            // The trip is fetched for each connection inside the projection only to test its
            // calendar, and the query returns only the Connection.
            return await dbContext.TD_L2O_Connection_Obj
            .Where(c =>
                c.StopId == stop.Id &&
                c.ArrDepTime >= time &&
                (isDepartureStop ? c.IsDepart : c.IsArrive))
            .Select(c => new
            {
                Connection = c,
                Trip = dbContext.TD_L2O_Trip_Obj.FirstOrDefault(t => t.Id == c.TripId)
            })
            .Where(x =>
                x.Trip != null &&
                x.Trip.Calendar.FirstOrDefault(cal =>
                    cal.StopId == stop.Id &&
                    cal.ValidFrom <= DateOnly.FromDateTime(date) &&
                    cal.ValidTo >= DateOnly.FromDateTime(date) &&
                    cal.CirculationDays[(int)DateTimeHelper.GetDayOfWeekIndex(date)] == 1 &&
                    cal.CancelledCode != 1) != null)
            .Select(x => x.Connection)
            .ToListAsync();
        }

        #endregion
    }
}
