using SOLNOZO.Timetable.EFModels.Global;
using SOLNOZO.Timetable.Models.Interface;
using SOLNOZO.Timetable.Services;
using SOLNOZO.Timetable.Services.Interface;
using Mapster;
using MapsterMapper;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace SOLNOZO.Timetable
{
    /// <summary>
    /// Main library entry point for SOLNOZO.Timetable.
    /// Construct it with the connection string,
    /// then use services to query the database.
    /// </summary>
    public class TDTimetableLib : ITDTimetableLib
    {
        DbContextOptions<GlobalContext> _options;

        private ITimetableService? _timetableService;
        private IAgencyService? _agencyService;
        public TDTimetableLib(string connectionString, IMapper mapper)
        {
            // Whitespace-only strings are rejected too, so a bad configuration fails here at
            // construction and not at the first query.
            if (string.IsNullOrWhiteSpace(connectionString))
            {
                throw new ArgumentException("Connection string cannot be null or empty.", nameof(connectionString));
            }

            // Create a DbContextOptionsBuilder and configure it with SQL Server and NetTopologySuite
            var optionsBuilder = new DbContextOptionsBuilder<GlobalContext>();

            // Spatial support must be enabled on the provider so that geometry columns map to
            // NetTopologySuite types.
            optionsBuilder.UseSqlServer(connectionString, sqlOptions =>
            {
                // Configure NetTopologySuite without specifying SRID (will use database defaults)
                sqlOptions.UseNetTopologySuite();
            });

            // The options are built once and shared, so every context gets the same provider and
            // spatial setup.
            _options = optionsBuilder.Options;    
        }

        /// <summary>
        /// Central place to create DbContext instances consistently across all services 
        /// in this library and projects that reference it.
        /// </summary>
        public GlobalContext CreateDbContext()
        {
            if (_options == null)
            {
                throw new InvalidOperationException("Library not initialized. Call Init() first.");
            }

            // Each call returns a new context that the caller owns and must dispose.
            return new GlobalContext(_options);
        }

        /// <summary>
        /// Access the TimetableService for timetable operations
        /// </summary>
        public ITimetableService Timetable
        {
            get
            {
                // The service is created on first access and reused after that. It receives the
                // factory rather than a context, so each query opens its own short-lived context.
                _timetableService ??= new TimetableService(CreateDbContext);
                return _timetableService;
            }
        }

        /// <summary>
        /// Access the AgencyService for agency operations
        /// </summary>
        public IAgencyService Agency
        {
            get
            {
                _agencyService ??= new AgencyService(CreateDbContext);
                return _agencyService;
            }
        }
    }
}
