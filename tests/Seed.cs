/*
 * Builds one network of test data in the given context and saves it with a single SaveChanges,
 * after which the public fields hold entities whose generated keys the tests read. Lookup rows get
 * fixed ids because stops, points, lines and agencies refer to them only by id. Most entities are
 * not added one by one: adding a line, stop or trip brings in every new entity reachable from it,
 * so the platforms, zones, line stops and directions built by the helpers are saved through those
 * links.
 */
using SOLNOZO.Timetable.EFModels.Global;
using SOLNOZO.Timetable.EFModels.Global.Entity;

namespace SOLNOZO.Timetable.Tests;

/// <summary>
/// A small network of agency A: line 1 with two directions over Central, Market and Park.
/// Direction 0 runs Central, Market, Park (passed through), Central again; trips 101 and 102.
/// Direction 1 runs Park, Central; trip 201. Agency B has one platform at Central.
/// Distances from Central's point: its platforms 1 and 2 about 100 m and 67 m, Market's about 600 m,
/// Park's about 2.2 km.
/// </summary>
public class Seed
{
    public Agency A = new() { AgencyId = Guid.NewGuid(), Number = 10, Type = 1, Name = "Bravo" };
    public Agency B = new() { AgencyId = Guid.NewGuid(), Number = 20, Type = 1, Name = "Alpha" };
    public TimeTableData Data;
    public Line Line;
    public Stop Central, Market, Park;
    public Platform CentralP1, CentralP2, CentralOfB, MarketP1, ParkP1;
    public Zone Zone1, Zone2;
    public Trip T101, T102, T201;
    public StopGroup Group1, Group2;
    public TripCalendar Calendar;

    public Seed(GlobalContext context)
    {
        context.AgencyType.Add(new AgencyType { AgencyTypeId = 1, Name = "Bus" });
        context.TransportPointType.AddRange(new TransportPointType { TransportPointTypeId = 1, Name = "Stop" },
            new TransportPointType { TransportPointTypeId = 3, Name = "Platform" });
        context.StopType.Add(new StopType { StopTypeId = 1, Name = "Regular", Description = "", BitMaskDescription = "" });
        context.CityTransport.Add(new CityTransport { CityTransportId = 5, Name = "Town transport" });
        context.Agency.AddRange(A, B);
        Data = new TimeTableData
        {
            Agency = A, BatchNumber = "1", State = 0, ValidFrom = new DateTime(2026, 1, 1), ValidTo = new DateTime(2027, 1, 1),
            Created = new DateTime(2026, 1, 1), LastModified = new DateTime(2026, 1, 1)
        };
        Line = new Line
        {
            Number = 1, NumberText = "1", Name = "Main", ValidFrom = new DateOnly(2026, 1, 1), CityTransportId = 5,
            TimeTableData = Data, LineType = new LineType { LineTypeId = 1, Name = "City" },
            TransportType = new TransportType { TransportTypeId = 3, Name = "Bus", Description = "Bus line" }
        };
        context.Line.Add(Line);

        Zone1 = new Zone { Number = 1, Name = "Inner", Agency = A };
        Zone2 = new Zone { Number = 2, Name = "Outer", Agency = A };
        Central = NewStop("Central", 48.0000m, 17.0000m);
        Market = NewStop("Market", 48.0050m, 17.0000m);
        Park = NewStop("Park", 48.0200m, 17.0000m);
        CentralP1 = NewPlatform(Central, A, "1", 48.0009m, 17.0000m, Zone1);
        CentralP2 = NewPlatform(Central, A, "2", 48.0000m, 17.0009m, Zone1);
        CentralOfB = NewPlatform(Central, B, "3", 48.0001m, 17.0001m);
        MarketP1 = NewPlatform(Market, A, "1", 48.0054m, 17.0000m, Zone1, Zone2);
        ParkP1 = NewPlatform(Park, A, "1", 48.0202m, 17.0000m, Zone2);
        context.Stop.AddRange(Central, Market, Park);
        // A's four platforms are saved through the trips' TripStop rows; B's platform is on no
        // trip, so it has to be added itself.
        context.Platform.Add(CentralOfB);

        // This gives stop listings one stop with two groups, one with a single group and one with
        // none.
        Group1 = new StopGroup { Name = "Downtown", Stop = { Central, Market } };
        Group2 = new StopGroup { Name = "Hub", Stop = { Central } };
        context.StopGroup.AddRange(Group1, Group2);

        var there = new LineDirection { Line = Line, Direction = 0 };
        var back = new LineDirection { Line = Line, Direction = 1 };
        // Central is both the first and the fourth stop of direction 0, so only the stop order
        // tells its two visits apart.
        var thereStops = new[] { NewLineStop(there, Central, 1), NewLineStop(there, Market, 2), NewLineStop(there, Park, 3), NewLineStop(there, Central, 4) };
        var backStops = new[] { NewLineStop(back, Park, 1), NewLineStop(back, Central, 2) };
        // These are matched to the line stops by index, so the second Central visit uses platform
        // 2.
        var therePlatforms = new[] { CentralP1, MarketP1, ParkP1, CentralP2 };
        // Start is in seconds from midnight: 8 * 3600 is 08:00, so trip 101 leaves Central at
        // 08:00 and Market at 08:10.
        T101 = NewTrip(there, 101, thereStops, therePlatforms, 8 * 3600);
        T102 = NewTrip(there, 102, thereStops, therePlatforms, 9 * 3600);
        T201 = NewTrip(back, 201, backStops, [ParkP1, CentralP1], 10 * 3600);
        // Only trip 101 passes Park without stopping; StopOrder 3 finds it because Park occurs
        // once in the direction.
        T101.TripStop.Single(ts => ts.LineStop.StopOrder == 3).Passing = 1;
        context.Trip.AddRange(T101, T102, T201);

        Calendar = new TripCalendar { TimeTableData = Data };
        context.TripCalendar.Add(Calendar);
        context.SaveChanges();
    }

    /// <summary>
    /// TripCount is the name's length, so Central gets 7, Market 6 and Park 4.
    /// </summary>
    private static Stop NewStop(string name, decimal lat, decimal lon) => new()
    {
        StopTypeId = 1, TripCount = name.Length,
        TransportPoint = new TransportPoint { Name = name, Latitude = lat, Longitude = lon, TransportPointTypeId = 1, CityTransportId = 5, ExternalKey = "S-" + name }
    };

    /// <summary>
    /// Names the platform after its stop and number, as Market 1, and keys it P-Market-1; Parent
    /// ties its point to the stop's point. With no zones given, as for B's platform, it gets no
    /// PlatformZone rows.
    /// </summary>
    private static Platform NewPlatform(Stop stop, Agency agency, string number, decimal lat, decimal lon, params Zone[] zones)
    {
        var platform = new Platform
        {
            Number = number, Used = true,
            TransportPoint = new TransportPoint
            {
                Name = $"{stop.TransportPoint.Name} {number}", Latitude = lat, Longitude = lon, TransportPointTypeId = 3,
                Agency = agency, Parent = stop.TransportPoint, ExternalKey = $"P-{stop.TransportPoint.Name}-{number}"
            }
        };
        foreach (var zone in zones)
            platform.PlatformZone.Add(new PlatformZone { Zone = zone });
        return platform;
    }

    private static LineStop NewLineStop(LineDirection direction, Stop stop, int order) => new() { LineDirection = direction, Stop = stop, StopOrder = order };

    /// <summary>
    /// Stop i departs at start + i * 600 and arrives 60 s earlier, with Distance i * 1000; for
    /// start 28800 the first stop arrives at 28740, which is 07:59. The platforms array needs at
    /// least as many items as stops.
    /// </summary>
    private static Trip NewTrip(LineDirection direction, int number, LineStop[] stops, Platform[] platforms, int start)
    {
        var trip = new Trip { LineDirection = direction, Number = number };
        for (int i = 0; i < stops.Length; i++)
            trip.TripStop.Add(new TripStop
            {
                LineStop = stops[i], Platform = platforms[i], ArrivalSec = start + i * 600 - 60, DepartureSec = start + i * 600, Distance = i * 1000
            });
        return trip;
    }
}
