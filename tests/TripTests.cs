using SOLNOZO.Timetable.EFModels.Global.Entity;
using SOLNOZO.Timetable.Services;
using Xunit;

namespace SOLNOZO.Timetable.Tests;

[Collection("db")]
public class TripTests
{
    private readonly TimetableService service;
    private readonly Seed seed;
    private readonly GuaranteedConnection atSecondVisit, fromOtherLine;

    public TripTests(DatabaseFixture db)
    {
        service = db.NewService();
        using var context = db.CreateContext();
        seed = new Seed(context);
        // Trip 101 arrives at Central on its second visit (order 4) and trip 201 waits for it;
        // trip 101 waits at Market for trip 900 of line 9.
        atSecondVisit = Connection(1, 101, seed.Central, 4, 1, 201, seed.Central);
        fromOtherLine = Connection(9, 900, seed.Market, null, 1, 101, seed.Market);
        context.GuaranteedConnection.AddRange(atSecondVisit, fromOtherLine);
        context.SignRegister.AddRange(new SignRegister { SignRegisterId = 1, Symbol = "R1" }, new SignRegister { SignRegisterId = 2, Symbol = "R2" });
        seed.T101.TripSign.Add(new TripSign { Symbol = "b", Note = "Driver's call" });
        seed.T101.TripSign.Add(new TripSign { Symbol = "a", SignRegisterID = 2 });
        // The expected order c, a, b puts c (register 1) before a (register 2), so registered
        // signs sort by register before symbol, and b, which has no register, comes last.
        seed.T101.TripSign.Add(new TripSign { Symbol = "c", SignRegisterID = 1 });
        foreach (var day in new[] { 1, 2, 3 })
            seed.T101.TripValidity.Add(new TripValidity { ValidDate = new DateOnly(2026, 3, day) });
        context.TripCalendarValidity.AddRange(new TripCalendarValidity { TripCalendarId = seed.Calendar.TripCalendarId, ValidDate = new DateOnly(2026, 4, 1) },
            new TripCalendarValidity { TripCalendarId = seed.Calendar.TripCalendarId, ValidDate = new DateOnly(2026, 4, 2) });
        // Central 1 -> Market: an older shape with a newer ValidFrom wins over a newer version.
        context.StopShape.AddRange(
            Shape(seed.CentralP1, seed.MarketP1, 2, new DateOnly(2026, 1, 1), 9m),
            Shape(seed.CentralP1, seed.MarketP1, 1, new DateOnly(2026, 2, 1), 3m, 1m, 2m),
            Shape(seed.MarketP1, seed.ParkP1, 1, new DateOnly(2026, 1, 1), 7m));
        context.SaveChanges();
    }

    [Fact]
    public async Task LineTripsAndStops_OfOneDirection_WithTheirGraph()
    {
        var stops = await service.GetLineTripsAndStops(seed.Line.LineId, 0);

        // Direction 0 has two trips of four stops each; the stop at Park, which trip 101 passes,
        // is counted too.
        Assert.Equal(8, stops.Count);
        Assert.Equal(new[] { 101, 102 }, stops.Select(s => s.Trip.Number).Distinct().Order());
        var market = stops.First(s => s.TripId == seed.T101.TripId && s.LineStop.StopOrder == 2);
        Assert.Equal("Market", market.LineStop.Stop.TransportPoint.Name);
        Assert.Equal("Market 1", market.Platform.TransportPoint.Name);
        Assert.Equal(new[] { 1, 2 }, market.Platform.PlatformZone.Select(z => z.Zone.Number).Order());
        Assert.Equal(seed.Data.TimeTableDataId, market.Trip.LineDirection.Line.TimeTableData.TimeTableDataId);
        Assert.Equal(new[] { "c", "a", "b" }, market.Trip.TripSign.Select(s => s.Symbol));
        Assert.Equal("R1", market.Trip.TripSign.First().SignRegister.Symbol);
        // Direction 1 holds only trip 201, which has two stops.
        Assert.Equal(2, (await service.GetLineTripsAndStops(seed.Line.LineId, 1)).Count);
    }

    [Fact]
    public async Task TripsByIds_SkipEmptyIds()
    {
        // Guid.Empty is skipped rather than matched.
        var trips = await service.GetTripsByIds([seed.T101.TripId, seed.T201.TripId, Guid.Empty]);

        Assert.Equal(new[] { 101, 201 }, trips.Select(t => t.Number).Order());
        Assert.All(trips, t => Assert.Equal("Main", t.LineDirection.Line.Name));
        Assert.Empty(await service.GetTripsByIds(null));
        Assert.Empty(await service.GetTripsByIds([Guid.Empty]));
    }

    [Fact]
    public async Task TripStops_ByDeparture_WithConnectionsOfTheirVisit()
    {
        var stops = await service.GetTripStops(seed.T101.TripId);

        // Park is listed here even though trip 101 passes it.
        Assert.Equal(new[] { "Central 1", "Market 1", "Park 1", "Central 2" }, stops.Select(s => s.StopName));
        Assert.Equal(new int?[] { 1, 2, 3, 4 }, stops.Select(s => s.StopOrder));
        // 8 * 3600 + 600 seconds is 08:10.
        Assert.Equal("08:10", stops[1].DepartureFormated);
        Assert.Equal(new[] { 1, 2 }, stops[1].ZoneNumbers.Order());
        // Latitude here is Market's stop point, 48.005, not its platform's 48.0054, while
        // PointCode is the platform's key.
        Assert.Equal(48.005, stops[1].Latitude);
        Assert.Equal("P-Market-1", stops[1].PointCode);
        Assert.Empty(stops[0].TransferConnections);
        // The connection at order 4 attaches only to the second Central visit; the first visit,
        // stops[0], gets none.
        Assert.Equal(201, Assert.Single(stops[3].TransferConnections).TripNumberOutbound);
        Assert.Equal(900, Assert.Single(stops[1].ConnectedTrips).TripNumberInbound);
        Assert.Empty(stops[3].ConnectedTrips);
    }

    [Fact]
    public async Task TripStops_OfUnknownTrip_AreEmpty()
    {
        Assert.Empty(await service.GetTripStops(Guid.NewGuid()));
    }

    [Fact]
    public async Task TripDetail_StopsNotPassed_InStopOrder()
    {
        var stops = await service.GetTripDetailAsync(seed.T101.TripId);

        // Park, at order 3, is left out because it is passed, so stops[2] is the second Central
        // visit.
        Assert.Equal(new int?[] { 1, 2, 4 }, stops.Select(s => s.StopOrder));
        Assert.Equal(("Central", "Central 1", "1", "1"), (stops[0].StopName, stops[0].PlatformName, stops[0].PlatformNumber, stops[0].Zones));
        // The first arrival is 8 * 3600 - 60 seconds, which is 07:59.
        Assert.Equal(new TimeOnly(7, 59), stops[0].Arrival);
        // Unlike in GetTripStops, the latitude here is the platform's, 48.0009.
        Assert.Equal(48.0009, stops[0].Latitude);
        Assert.True(stops[0].PlatformStopEqual);
        Assert.Equal(201, Assert.Single(stops[2].TransferConnections).TripNumberOutbound);
        Assert.Empty(stops[0].TransferConnections);
    }

    [Fact]
    public async Task GuaranteedConnections_InboundAndOutbound()
    {
        var (transfers, connected) = await service.GetGuaranteedConnectionsAsync(seed.Data.TimeTableDataId, 1, [101],
            [seed.Central.StopId, seed.Market.StopId]);

        Assert.Equal(201, Assert.Single(transfers).TripNumberOutbound);
        Assert.Equal(900, Assert.Single(connected).TripNumberInbound);
    }

    [Fact]
    public async Task TripValidity_FromOwnRowsOrCalendar_UpperBoundLeftOut()
    {
        var tripId = seed.T101.TripId;

        Assert.Equal(3, (await service.GetTripValidity(tripId, null, null)).Count);
        // Bounds from the second to the third validity day give only the second, as the upper
        // bound is excluded.
        Assert.Equal(new DateOnly(2026, 3, 2), Assert.Single(await service.GetTripValidity(tripId, new DateOnly(2026, 3, 2), new DateOnly(2026, 3, 3))).ValidDate);
        // With a calendar id the days come from the calendar's rows and are reported under the
        // trip's id; from the second calendar day on, only one is left.
        var fromCalendar = Assert.Single(await service.GetTripValidity(tripId, new DateOnly(2026, 4, 2), null, seed.Calendar.TripCalendarId));
        Assert.Equal((tripId, new DateOnly(2026, 4, 2)), (fromCalendar.TripId, fromCalendar.ValidDate));
    }

    [Fact]
    public async Task ModelRoute_NewestShapeOfEachStoppingPair()
    {
        var route = await service.GetTripModelRoute(seed.T101.TripId);

        // Trip 101 stops at Central 1, Market 1 and Central 2, passing Park. Its stopping pairs
        // are Central 1 to Market 1, whose winning shape has points 3, 1, 2 sorted to 1, 2, 3, and
        // Market 1 to Central 2, which has no shape. The Market 1 to Park 1 shape is therefore not
        // used.
        Assert.Equal(new[] { 1m, 2m, 3m }, route.Select(p => p.Latitude));
        Assert.Empty(await service.GetTripModelRoute(Guid.NewGuid()));
    }

    [Fact]
    public async Task TripSigns_RegisteredFirst_ThenBySymbol_AndDetailHoldsAllThree()
    {
        var signs = await service.GetTripSigns(seed.T101.TripId);
        Assert.Equal(new[] { "c", "a", "b" }, signs.Select(s => s.Symbol));
        Assert.Equal(("R1", null), (signs[0].SignRegister.Symbol, signs[2].SignRegister));
        // The note becomes the title, with its apostrophe encoded as &#39;.
        Assert.Equal("<span title='Driver&#39;s call'>b</span>", signs[2].SymbolFormatted);

        var detail = await service.GetTripDetail(seed.T101.TripId);
        // Four trip stops including the passed one, three route points and three signs.
        Assert.Equal((4, 3, 3), (detail.TripStops.Count, detail.RoutePoints.Count, detail.TripSigns.Count));
    }

    private GuaranteedConnection Connection(int lineIn, int tripIn, Stop stopIn, int? orderIn, int lineOut, int tripOut, Stop stopOut) => new()
    {
        GuaranteedConnectionID = Guid.NewGuid(), TimeTableDataId = seed.Data.TimeTableDataId,
        LineNumberInbound = lineIn, TripNumberInbound = tripIn, StopIdInbound = stopIn.StopId, LineStopOrderInbound = orderIn,
        LineNumberOutbound = lineOut, TripNumberOutbound = tripOut, StopIdOutbound = stopOut.StopId
    };

    /// <summary>
    /// Order is the latitude cut to a short, so the whole-number latitudes 3, 1, 2 get the orders
    /// 3, 1, 2.
    /// </summary>
    private StopShape Shape(Platform from, Platform to, byte version, DateOnly validFrom, params decimal[] latitudes)
    {
        var shape = new StopShape { PlatformFromId = from.PlatformId, PlatformToId = to.PlatformId, Version = version, ValidFrom = validFrom, TimeTableDataId = seed.Data.TimeTableDataId };
        // Points are stored out of order; their Order puts them in ascending latitude.
        foreach (var lat in latitudes)
            shape.StopShapePoint.Add(new StopShapePoint { Order = (short)lat, Latitude = lat, Longitude = 17m });
        return shape;
    }
}
