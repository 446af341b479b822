using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using SOLNOZO.Timetable.EFModels.Global;
using SOLNOZO.Timetable.Services;
using SOLNOZO.Timetable.Stubs;
using Xunit;

namespace SOLNOZO.Timetable.Tests;

/// <summary>
/// Makes GlobalContext's schema on a fresh database once; each test empties the tables first.
/// </summary>
public class DatabaseFixture
{
    public DbContextOptions<GlobalContext> Options { get; } = PostgresGlobalContextOptions.Create();

    public DatabaseFixture()
    {
        using var context = CreateContext();
        context.Database.EnsureDeleted();
        context.Database.EnsureCreated();
        // The library's start scans its mapping profile into Mapster's global configuration.
        new ServiceCollection().AddTDTimetableLib(PostgresGlobalContextOptions.ConnectionString);
    }

    public GlobalContext CreateContext() => new(Options);

    public TimetableService NewService()
    {
        using var context = CreateContext();
        var tables = context.Model.GetEntityTypes()
            .Where(e => e.GetTableName() != null && e.GetViewName() == null)
            .Select(e => $"\"{e.GetTableName()}\"").Distinct();
        var truncate = $"TRUNCATE {string.Join(", ", tables)} CASCADE";
        context.Database.ExecuteSqlRaw(truncate);
        return new TimetableService(CreateContext);
    }
}

[CollectionDefinition("db")]
public class DatabaseCollection : ICollectionFixture<DatabaseFixture>;
