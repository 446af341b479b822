/*
 * Seeds two agencies with three timetable data sets. It checks that listing all sets or one
 * agency's sets returns them newest first with the agency loaded, and that fetching one by id
 * returns null when the id is unknown.
 */
using SOLNOZO.Timetable.EFModels.Global.Entity;
using Xunit;

namespace SOLNOZO.Timetable.Tests;

[Collection("db")]
public class TimeTableDataTests(DatabaseFixture db)
{
    [Fact]
    public async Task TimeTableDatas_ByAgencyOrAll_NewestFirst_WithAgency()
    {
        // The tables are emptied before this test adds its own rows.
        var service = db.NewService();
        using (var context = db.CreateContext())
        {
            context.AgencyType.Add(new AgencyType { AgencyTypeId = 1, Name = "Bus" });
            var a = new Agency { AgencyId = Guid.NewGuid(), Number = 1, Type = 1, Name = "A" };
            var b = new Agency { AgencyId = Guid.NewGuid(), Number = 2, Type = 1, Name = "B" };
            context.Agency.AddRange(a, b);
            // Set gives ValidFrom, Created and LastModified the same value, so the expected order
            // cannot tell which of them the sorting uses.
            context.TimeTableData.AddRange(
                Set(a, "a-old", new DateTime(2026, 1, 1)),
                Set(a, "a-new", new DateTime(2026, 6, 1)),
                Set(b, "b-mid", new DateTime(2026, 3, 1)));
            context.SaveChanges();
        }

        var all = await service.GetTimeTableDatas(null);
        Assert.Equal(new[] { "a-new", "b-mid", "a-old" }, all.Select(x => x.BatchNumber));
        Assert.All(all, x => Assert.NotNull(x.Agency));

        // all[0] is a-new, so this is agency a's id.
        var ofA = await service.GetTimeTableDatas(all[0].AgencyId);
        Assert.Equal(new[] { "a-new", "a-old" }, ofA.Select(x => x.BatchNumber));

        var one = await service.GetTimeTableDataById(all[1].TimeTableDataId);
        Assert.Equal("B", one.Agency.Name);
        Assert.Null(await service.GetTimeTableDataById(Guid.NewGuid()));
    }

    private static TimeTableData Set(Agency agency, string batch, DateTime from) => new()
    {
        Agency = agency, BatchNumber = batch, ValidFrom = from, ValidTo = from.AddMonths(6), Created = from, LastModified = from
    };
}
