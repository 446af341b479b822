/*
 * xUnit tests in the "db" collection that seed rows through contexts from the shared fixture, then
 * check how AgencyService and the timetable service filter, order and map agencies and lines. Each
 * database test calls db.NewService before seeding. The last test needs no database and checks
 * only the LineWithName text of LineDto.
 */
using System.Globalization;
using SOLNOZO.Timetable.EFModels.Global.Entity;
using SOLNOZO.Timetable.Services;
using Xunit;

namespace SOLNOZO.Timetable.Tests;

[Collection("db")]
public class AgencyAndLineTests(DatabaseFixture db)
{
    [Fact]
    public async Task Agencies_FilteredByNumberTypeAndId_OrderedByName()
    {
        db.NewService();
        // A fixed AgencyId lets the id filter below be checked.
        var charlie = new Agency { AgencyId = Guid.NewGuid(), Number = 30, Type = 2, Name = "Charlie" };
        using (var context = db.CreateContext())
        {
            // Agency types 1 and 2, which the agencies' Type values use.
            context.AgencyType.AddRange(new AgencyType { AgencyTypeId = 1 }, new AgencyType { AgencyTypeId = 2 });
            context.Agency.AddRange(new Agency { Number = 10, Type = 1, Name = "Bravo" }, new Agency { Number = 20, Type = 1, Name = "Alpha" }, charlie);
            context.SaveChanges();
        }
        var service = new AgencyService(db.CreateContext);

        // Results come back sorted by name, not in insert order.
        Assert.Equal(new[] { "Alpha", "Bravo", "Charlie" }, (await service.GetAgenciesAsync()).Select(x => x.Name));
        Assert.Equal(new[] { "Alpha", "Bravo" }, (await service.GetAgenciesAsync(agencyType: 1)).Select(x => x.Name));
        Assert.Equal("Bravo", Assert.Single(await service.GetAgenciesAsync(agencyNumber: 10)).Name);
        Assert.Equal("Charlie", Assert.Single(await service.GetAgenciesAsync(AgencyId: charlie.AgencyId)).Name);
        // Filters combine: agency number 10 has type 1, so asking for type 2 as well returns
        // nothing.
        Assert.Empty(await service.GetAgenciesAsync(agencyNumber: 10, agencyType: 2));
    }

    [Fact]
    public async Task Lines_ValidOnDate_WithMappedNames()
    {
        var service = db.NewService();
        Seed seed;
        using (var context = db.CreateContext())
        {
            seed = new Seed(context);
            // Reuses the seed's data set and type ids by key; this line ends on 2026-02-01.
            context.Line.Add(new Line { Number = 0, NumberText = "0", Name = "Ended", ValidFrom = new DateOnly(2026, 1, 1), ValidTo = new DateOnly(2026, 2, 1),
                TimeTableDataId = seed.Data.TimeTableDataId, LineTypeId = 1, TransportTypeId = 3 });
            context.SaveChanges();
        }

        // On 2026-03-01 the ended line is left out, so one line remains.
        var line = Assert.Single(await service.GetLines(seed.A.AgencyId, new DateOnly(2026, 3, 1)));
        Assert.Equal(("Main", "Bus", "Bus line", "City", "Town transport"),
            (line.Name, line.TransportTypeName, line.TransportTypeDescription, line.LineTypeName, line.CityTransportName));
        // Sorted before comparing, since the test does not rely on the order of the directions.
        Assert.Equal(new byte[] { 0, 1 }, line.LineDirection.Select(x => x.Direction).Order());
        // Number, name, ValidFrom in the current culture's short date, then " - " with nothing
        // after it, as the line has no ValidTo.
        Assert.Equal($"1 Main {new DateOnly(2026, 1, 1).ToString("d", CultureInfo.CurrentCulture)} - ", line.LineWithName);

        // On 2026-01-15 both lines are valid and come back in number order.
        Assert.Equal(new[] { 0, 1 }, (await service.GetLines(seed.A.AgencyId, new DateOnly(2026, 1, 15))).Select(x => x.Number));
        Assert.Empty(await service.GetLines(seed.A.AgencyId, new DateOnly(2027, 1, 1)));
        Assert.Empty(await service.GetLines(seed.B.AgencyId, new DateOnly(2026, 3, 1)));
        // This query ignores dates and returns both lines of the data set.
        Assert.Equal(new[] { 0, 1 }, (await service.GetLinesByTimeTableDataId(seed.Data.TimeTableDataId)).Select(x => x.Number));
    }

    [Fact]
    public async Task Lines_OfSetInOtherState_AreLeftOut()
    {
        var service = db.NewService();
        Seed seed;
        using (var context = db.CreateContext())
        {
            seed = new Seed(context);
            // Setting State to 1 hides the data set's lines from both queries below.
            seed.Data.State = 1;
            context.SaveChanges();
        }

        Assert.Empty(await service.GetLines(seed.A.AgencyId, new DateOnly(2026, 3, 1)));
        Assert.Empty(await service.GetLinesByTimeTableDataId(seed.Data.TimeTableDataId));
    }

    [Fact]
    public void LineWithName_ShowsFarEndAsOpen()
    {
        var line = new LineDto { NumberText = "5", Name = "Ring", ValidFrom = DateOnly.MinValue, ValidTo = new DateOnly(2074, 1, 1) };
        // DateOnly.MinValue prints as an empty start, which leaves two spaces, and a ValidTo of
        // 2074-01-01 prints as ">>".
        Assert.Equal("5 Ring  - >>", line.LineWithName);
    }
}
