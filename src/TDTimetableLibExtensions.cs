using MapsterMapper;
using Microsoft.Extensions.DependencyInjection;
using System.Reflection;

namespace SOLNOZO.Timetable
{
	public static class TDTimetableLibExtensions
	{
        public static IServiceCollection AddTDTimetableLib(this IServiceCollection services, string connectionString)
        {
            //Configure Mapster globally in the host
            var config = Mapster.TypeAdapterConfig.GlobalSettings;
            // Mapping registrations defined in this assembly are applied to the global config, so
            // every mapper that uses it sees them.
            config.Scan(typeof(TDTimetableLib).Assembly);

            //Register Mapster's config and mapper as singletons
            services.AddSingleton(config);
            services.AddSingleton<IMapper, ServiceMapper>();

            // Register the service
            services.AddSingleton<TDTimetableLib>(provider =>
            {
                var mapper = provider.GetRequiredService<IMapper>();
                // The connection string is captured here, and the library is built only once, on
                // first resolution.
                return new TDTimetableLib(connectionString, mapper);
            });

            // Expose the library through its shared interface
            services.AddSingleton<SOLNOZO.Timetable.Models.Interface.ITDTimetableLib>(provider =>
                provider.GetRequiredService<TDTimetableLib>());

            return services;
        }
    }
}
