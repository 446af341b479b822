// Uses the library as a caller does, on the PostgreSQL stand-in (stubs/postgres.sh must have run):
// makes a fresh schema and a few rows, then prints what the services return for them.
using Microsoft.Extensions.DependencyInjection;
using SOLNOZO.Timetable;
using SOLNOZO.Timetable.EFModels.Global;
using SOLNOZO.Timetable.EFModels.Global.Entity;
using SOLNOZO.Timetable.Services;
using SOLNOZO.Timetable.Stubs;

// Options from the PostgreSQL stub, which also swap in the model customizer that rewrites SQL
// Server column types.
var options = PostgresGlobalContextOptions.Create();
new ServiceCollection().AddTDTimetableLib(PostgresGlobalContextOptions.ConnectionString);
// Each call of the factory builds a new GlobalContext on the same options.
var timetable = new TimetableService(() => new GlobalContext(options));

// Kept outside the context so its AgencyId, set by EF Core once the graph is added and saved, can
// still be read after the context is disposed.
var agency = new Agency { Number = 1, Type = 1, Name = "Town Buses" };
var trip = new Trip { Number = 7 };
using (var context = timetable.CreateDbContext())
{
    // Dropping first gives an empty schema on every run; EnsureCreated alone does nothing when the
    // database already exists.
    context.Database.EnsureDeleted();
    context.Database.EnsureCreated();
    // Lookup rows are added by hand, while the line's LineType and TransportType are new objects
    // that are inserted with the graph.
    context.AgencyType.Add(new AgencyType { AgencyTypeId = 1, Name = "Bus" });
    context.TransportPointType.Add(new TransportPointType { TransportPointTypeId = 1, Name = "Stop" });
    var data = new TimeTableData { Agency = agency, BatchNumber = "2026", ValidFrom = new DateTime(2026, 1, 1), ValidTo = new DateTime(2027, 1, 1) };
    var line = new Line
    {
        Number = 3, NumberText = "3", Name = "Station - Hospital", ValidFrom = new DateOnly(2026, 1, 1), TimeTableData = data,
        LineType = new LineType { LineTypeId = 1, Name = "City" }, TransportType = new TransportType { TransportTypeId = 3, Name = "Bus" }
    };
    var direction = new LineDirection { Line = line, Direction = 0 };
    trip.LineDirection = direction;
    // One StopType instance shared by all three stops, so it is saved as a single row.
    var stopType = new StopType { StopTypeId = 1, Name = "Regular", Description = "", BitMaskDescription = "" };
    string[] names = ["Station", "Square", "Hospital"];
    for (int i = 0; i < names.Length; i++)
    {
        // Latitudes step by 0.005: 48.140, 48.145 and 48.150 for Station, Square and Hospital.
        var stop = new Stop { StopType = stopType, TransportPoint = new TransportPoint { Name = names[i], Latitude = 48.14m + i * 0.005m, Longitude = 17.10m, Agency = agency } };
        // StopOrder follows the array: 1, 2, 3.
        var lineStop = new LineStop { LineDirection = direction, Stop = stop, StopOrder = i + 1 };
        // Each platform's point sits under its stop's point through Parent.
        var platform = new Platform { Number = "1", TransportPoint = new TransportPoint { Name = $"{names[i]}, platform 1", Parent = stop.TransportPoint, Agency = agency } };
        // Arrivals are 25200, 25500 and 25800 seconds (07:00, 07:05, 07:10), each departure 30
        // seconds later.
        trip.TripStop.Add(new TripStop { LineStop = lineStop, Platform = platform, ArrivalSec = 7 * 3600 + i * 300, DepartureSec = 7 * 3600 + i * 300 + 30 });
    }
    // Adding the trip adds everything reachable from it: direction, line, data set, agency, stops,
    // platforms and their points.
    context.Trip.Add(trip);
    context.SaveChanges();
}

// 1 May 2026 falls after the line's ValidFrom, and the line sets no ValidTo.
foreach (var line in await timetable.GetLines(agency.AgencyId, new DateOnly(2026, 5, 1)))
    Console.WriteLine($"Line {line.NumberText} {line.Name} ({line.TransportTypeName}, {line.LineTypeName}), directions: {line.LineDirection.Count}");

foreach (var stop in await timetable.GetStops())
    Console.WriteLine($"Stop {stop.Name} at {stop.Latitude}, {stop.Longitude}");

var detail = await timetable.GetTripDetail(trip.TripId);
Console.WriteLine($"Trip {trip.Number}:");
foreach (var stop in detail.TripStops)
    Console.WriteLine($"  {stop.DepartureFormated} {stop.StopName}");
