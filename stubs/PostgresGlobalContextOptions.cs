// Stand-in for the SQL Server database that GlobalContext is written for: the options that point
// GlobalContext at PostgreSQL with PostGIS (started by stubs/postgres.sh), and a model customizer
// that turns the model's SQL Server parts into PostgreSQL ones after OnModelCreating has run, so
// that EnsureCreated makes the schema and the services' queries run unchanged.
#nullable enable
using System.Text.RegularExpressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using SOLNOZO.Timetable.EFModels.Global;

namespace SOLNOZO.Timetable.Stubs
{
    public static class PostgresGlobalContextOptions
    {
        /// <summary>
        /// The connection string: the TIMETABLE_PG_CONNECTION setting, else the local database.
        /// </summary>
        public static string ConnectionString =>
            Environment.GetEnvironmentVariable("TIMETABLE_PG_CONNECTION")
            ?? "Host=127.0.0.1;Port=5432;Database=timetable;Username=postgres;Password=postgres";

        public static DbContextOptions<GlobalContext> Create(string? connectionString = null)
        {
            // DateTime values are plain local timestamps, as SQL Server's datetime holds them.
            AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);
            return new DbContextOptionsBuilder<GlobalContext>()
                .UseNpgsql(connectionString ?? ConnectionString, o => o.UseNetTopologySuite())
                .ReplaceService<IModelCustomizer, PostgresModelCustomizer>()
                .Options;
        }
    }

    public class PostgresModelCustomizer(ModelCustomizerDependencies dependencies) : ModelCustomizer(dependencies)
    {
        private static readonly Dictionary<string, string> ColumnTypes = new(StringComparer.OrdinalIgnoreCase)
        {
            ["datetime"] = "timestamp without time zone",
            ["smalldatetime"] = "timestamp without time zone",
            ["image"] = "bytea",
        };

        public override void Customize(ModelBuilder modelBuilder, DbContext context)
        {
            base.Customize(modelBuilder, context);
            modelBuilder.UseCollation(null);

            foreach (var entityType in modelBuilder.Model.GetEntityTypes())
            {
                foreach (var property in entityType.GetProperties())
                {
                    if (property.GetColumnType() is { } columnType && ColumnTypes.TryGetValue(columnType, out var pgType))
                        property.SetColumnType(pgType);

                    if (property.GetComputedColumnSql() is { } computed && computed.Contains("geography", StringComparison.OrdinalIgnoreCase))
                        property.SetComputedColumnSql("CASE WHEN \"Latitude\" IS NULL OR \"Longitude\" IS NULL THEN NULL "
                            + "ELSE ST_SetSRID(ST_MakePoint(\"Longitude\", \"Latitude\"), 4326)::geography END");

                    if (property.GetDefaultValueSql() is { } defaultSql)
                        property.SetDefaultValueSql(DefaultValueSql(defaultSql));
                }

                foreach (var index in entityType.GetIndexes())
                    if (index.GetFilter() is { } filter)
                        index.SetFilter(Regex.Replace(filter, @"\[([^\]]+)\]", "\"$1\""));
            }
        }

        private static string DefaultValueSql(string sql)
        {
            sql = Regex.Replace(sql, @"newid\(\)", "gen_random_uuid()", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"(getdate|getutcdate|sysdatetime)\(\)", "now()", RegexOptions.IgnoreCase);
            return sql;
        }
    }
}
