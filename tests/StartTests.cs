/*
 * Checks what AddTDTimetableLib registers: the Mapster global settings holding the Line to LineDto
 * rule, a ServiceMapper, and one TDTimetableLib shared by its class and its interface. Its
 * Timetable and Agency stay the same objects, while CreateDbContext makes a new context per call,
 * and a blank connection string is refused.
 */
using Mapster;
using MapsterMapper;
using Microsoft.Extensions.DependencyInjection;
using SOLNOZO.Timetable.EFModels.Global.Entity;
using SOLNOZO.Timetable.Models.Interface;
using Xunit;

namespace SOLNOZO.Timetable.Tests;

[Collection("db")]
public class StartTests
{
    [Fact]
    public void AddTDTimetableLib_RegistersConfigMapperAndOneLibrary()
    {
        using var provider = new ServiceCollection().AddTDTimetableLib("Server=127.0.0.1;Database=timetable").BuildServiceProvider();

        var config = provider.GetRequiredService<TypeAdapterConfig>();
        Assert.Same(TypeAdapterConfig.GlobalSettings, config);
        Assert.Contains(config.RuleMap.Keys, k => k.Source == typeof(Line) && k.Destination == typeof(LineDto));
        Assert.IsType<ServiceMapper>(provider.GetRequiredService<IMapper>());

        var lib = provider.GetRequiredService<TDTimetableLib>();
        Assert.Same(lib, provider.GetRequiredService<ITDTimetableLib>());
        Assert.Same(lib.Timetable, lib.Timetable);
        Assert.Same(lib.Agency, lib.Agency);
        using var first = lib.CreateDbContext();
        using var second = lib.CreateDbContext();
        Assert.NotSame(first, second);
    }

    [Fact]
    public void BlankConnectionString_IsRefused()
    {
        // A string of only spaces counts as blank, not just an empty one.
        Assert.Throws<ArgumentException>(() => new TDTimetableLib("  ", new Mapper()));
    }
}
