/*
 * Tests the stop, platform, transfer and transport point queries of TimetableService against the
 * seeded network plus one transfer row. xUnit builds the class anew for each test, so every test
 * starts from emptied tables, a new service and fresh seed data. The db collection shares one
 * fixture and keeps these tests from running in parallel with the other classes that use the same
 * database. The expected counts follow from how far the seed's platforms lie from Central.
 */
using Microsoft.EntityFrameworkCore;
using SOLNOZO.Timetable.EFModels.Global.Entity;
using SOLNOZO.Timetable.Services;
using Xunit;

namespace SOLNOZO.Timetable.Tests;

[Collection("db")]
public class StopTests
{
    private readonly DatabaseFixture db;
    private readonly TimetableService service;
    private readonly Seed seed;

    public StopTests(DatabaseFixture db)
    {
        this.db = db;
        // NewService empties every table, so it has to run before the seed is saved.
        service = db.NewService();
        using var context = db.CreateContext();
        seed = new Seed(context);
        // A transfer leads from Central 1 to Market 1, and not back.
        context.Transfer.Add(new Transfer { TransportPoint1Id = seed.CentralP1.TransportPointId, TransportPoint2Id = seed.MarketP1.TransportPointId, Time = 3 });
        context.SaveChanges();
    }

    [Fact]
    public async Task Stops_ByName_WithZonesGroupsAndNames()
    {
        var stops = await service.GetStops();

        Assert.Equal(new[] { "Central", "Market", "Park" }, stops.Select(s => s.Name));
        // Zones joins a stop's distinct platform zone numbers. Central's platforms are all in zone
        // 1, and B's has none; Market's platform is in 1 and 2, and Park's is in 2.
        Assert.Equal(new[] { "1", "1, 2", "2" }, stops.Select(s => s.Zones));
        Assert.Equal(new[] { "Downtown", "Hub" }, stops[0].StopGroups.Select(g => g.Name).Order());
        Assert.Equal("Downtown", Assert.Single(stops[1].StopGroups).Name);
        // A stop in no group gets null, not an empty list.
        Assert.Null(stops[2].StopGroups);
        Assert.Equal((7, "Regular", "Town transport", 48.005f), (stops[0].TripCount, stops[1].StopTypeName, stops[1].CityTransportName, stops[1].Latitude));
    }

    [Fact]
    public async Task Platforms_OfStop_OfOneAgencyOrAny()
    {
        var market = Assert.Single(await service.GetPlatforms(seed.Market.StopId, agencyID: null));
        Assert.Equal(("Market 1", "Bravo", "1, 2", "P-Market-1", 48.0054, true),
            (market.Name, market.AgencyName, market.Zones, market.ExternalKey, market.Latitude, market.Used));

        Assert.Equal(new[] { "1", "2" }, (await service.GetPlatforms(seed.Central.StopId, seed.A.AgencyId)).Select(p => p.Number));
        Assert.Equal(new[] { "1", "2", "3" }, (await service.GetPlatforms(seed.Central.StopId, agencyID: null)).Select(p => p.Number));
        Assert.Empty(await service.GetPlatforms(Guid.NewGuid(), agencyID: null));
    }

    [Fact]
    public async Task Platforms_OfAgency_InCallersContext()
    {
        using var context = db.CreateContext();
        var platforms = await service.GetPlatforms(seed.A.AgencyId, context);

        Assert.Equal(4, platforms.Count);
        Assert.All(platforms, p => Assert.Equal("Bravo", p.TransportPoint.Agency.Name));
        // The entities come back tracked by the caller's context with their point's agency loaded;
        // the four are A's platforms at Central, Market and Park.
        Assert.All(platforms, p => Assert.Equal(EntityState.Unchanged, context.Entry(p).State));
    }

    [Fact]
    public async Task StopTransfers_EveryOrderedPairWithinRadius()
    {
        // Within 800 m of Central's point lie Central 1, 2 and 3 and Market 1. These 4 platforms
        // give 4 * 3 = 12 ordered pairs without self pairs, and A's 3 of them give 6.
        Assert.Equal(12, (await service.GetStopTransfers(seed.Central.StopId, null, 800)).Count);
        Assert.Equal(6, (await service.GetStopTransfers(seed.Central.StopId, seed.A.AgencyId, 800)).Count);

        // At 300 m Market 1 drops out, leaving the two ordered pairs of Central 1 and Central 2.
        var near = await service.GetStopTransfers(seed.Central.StopId, seed.A.AgencyId, 300);
        Assert.Equal(new[] { "Central 1;Central 2", "Central 2;Central 1" }, near.Select(p => $"{p.Name};{p.Name2}").Order());
    }

    [Fact]
    public async Task StopTransfers_OfUnknownStopOrStopWithoutPoint_AreEmpty()
    {
        var unlocated = new Stop { StopTypeId = 1, TransportPoint = new TransportPoint { Name = "Nowhere", TransportPointTypeId = 1 } };
        // The stop is saved with a point that has no coordinates, which gives it a StopId to
        // query.
        service.AddStops([unlocated]);

        Assert.Empty(await service.GetStopTransfers(Guid.NewGuid(), null));
        Assert.Empty(await service.GetStopTransfers(unlocated.StopId, null));
    }

    [Fact]
    public async Task PlatformPairs_AtTheStop_WithDistanceAndOneWayTransfer()
    {
        var pairs = await service.GetPlatformPairsByTransportPointIdAsync(seed.Central.StopId, seed.A.AgencyId, 800);

        Assert.Equal(6, pairs.Count);
        Assert.DoesNotContain(pairs, p => p.Name == "Market 1" && p.Name2 == "Market 1");
        Assert.Equal(pairs.OrderBy(p => p.Number).ThenBy(p => p.Number2).Select(p => p.Key()), pairs.Select(p => p.Key()));
        var there = pairs.Single(p => p.Name == "Central 1" && p.Name2 == "Market 1");
        Assert.Equal((short?)3, there.TransferTimeMinutes);
        Assert.NotNull(there.TransferId);
        // Central 1 and Market 1 differ by 0.0045 degrees of latitude, about 0.0045 * 111 km = 500
        // m.
        Assert.InRange(there.DistanceMeters, 495, 505);
        // The transfer row goes one way only, so the reverse pair has no time.
        Assert.Null(pairs.Single(p => p.Name == "Market 1" && p.Name2 == "Central 1").TransferTimeMinutes);
        // A 50 m radius reaches none of A's platforms, so there are no pairs.
        Assert.Empty(await service.GetPlatformPairsByTransportPointIdAsync(seed.Central.StopId, seed.A.AgencyId, 50));
    }

    [Fact]
    public async Task TransportPoints_ByName_WithTypeAgencyAndPlatforms()
    {
        var points = await service.GetTransportPoints();

        Assert.Equal(new[] { "Central", "Central 1", "Central 2", "Central 3", "Market", "Market 1", "Park", "Park 1" }, points.Select(p => p.Name));
        // Index 3 is Central 3, B's platform, returned with its type, agency and platform row
        // loaded.
        Assert.Equal(("Platform", "Alpha", "3"), (points[3].TransportPointType.Name, points[3].Agency.Name, Assert.Single(points[3].Platform).Number));
    }

    [Fact]
    public async Task AddStops_SavesAll_AndNothingForNoneOrEmpty()
    {
        service.AddStops(null);
        service.AddStops([]);
        service.AddStops([
            new Stop { StopTypeId = 1, TransportPoint = new TransportPoint { Name = "New 1", TransportPointTypeId = 1 } },
            new Stop { StopTypeId = 1, TransportPoint = new TransportPoint { Name = "New 2", TransportPointTypeId = 1 } }]);

        Assert.Equal(new[] { "Central", "Market", "New 1", "New 2", "Park" }, (await service.GetStops()).Select(s => s.Name));
        using var context = db.CreateContext();
        var point = context.TransportPoint.Single(p => p.Name == "New 1");
        // The new point carries a validity range that the test never set.
        Assert.Equal((new DateTime(2000, 1, 1), new DateTime(2075, 1, 1)), (point.ValidFrom, point.ValidTo));
    }
}

/// <summary>
/// Identifies a pair by its two platform ids, so the expected order can be compared by value.
/// </summary>
internal static class PairKey
{
    public static string Key(this Shared.Contracts.TimeTable.DTOs.PlatformPairDto pair) => $"{pair.PlatformId};{pair.PlatformId2}";
}
