using SOLNOZO.Timetable.EFModels.Global;
using SOLNOZO.Timetable.EFModels.Global.Entity;
using SOLNOZO.Timetable.Services.Interface;
using Mapster;
using Microsoft.EntityFrameworkCore;


namespace SOLNOZO.Timetable.Services
{
    /// <summary>
    /// Service for retrieving agencies from the database using Mapster projection
    /// </summary>
    internal class AgencyService(System.Func<GlobalContext> GlobalContextFactory) : IAgencyService
    {
        private readonly Func<GlobalContext> _GlobalContextFactory = GlobalContextFactory;

        /// <summary>
        /// Get list of agencies from the AGENCY table filtered by agencyNumber, Type and/or AgencyId.
        /// Uses Mapster to project to AgencyDto.
        /// Filters AGENCY entries to only include agencies matching the specified Type,
        /// and filters by Number and AgencyId if provided.
        /// Ordered alphabetically by Name.
        /// </summary>
        /// <returns>List of AgencyDto objects</returns>
        public async Task<List<AgencyDto>> GetAgenciesAsync(int agencyNumber = 0, int agencyType = 0, Guid AgencyId = default  )
        {
            // A new context is used per call and disposed on return; ToListAsync finishes reading
            // before that happens.
            using var context = _GlobalContextFactory();

            // A zero or default argument disables its filter. For example, agencyType 3 with the
            // other arguments left at their defaults returns every type-3 agency of any number and
            // id. If nothing matches, the result is an empty list.
            return await context.Agency
                .ProjectToType<AgencyDto>()
                .Where(x => 
                    (x.Type == agencyType || agencyType == 0) &&
                    (x.Number == agencyNumber || agencyNumber == 0) &&
                    (x.AgencyId == AgencyId || AgencyId == default))
                .OrderBy(x => x.Name)
                .ToListAsync();
        }

   
    }
}
