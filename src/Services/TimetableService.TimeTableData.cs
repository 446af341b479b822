/*
 * Reads timetable data and transport points from the global database; each method makes its own
 * context from the factory, sets a 60-second command timeout and disposes the context on return,
 * so related entities are eagerly included before results leave.
 */
using Mapster;
using Microsoft.EntityFrameworkCore;
using SOLNOZO.Timetable.EFModels.Global;
using SOLNOZO.Timetable.EFModels.Global.Entity;
using SOLNOZO.Timetable.Helpers;
using SOLNOZO.Timetable.Services.Interface;

namespace SOLNOZO.Timetable.Services;

public partial class TimetableService : ITimetableService
{
    public async Task<List<TimeTableData>> GetTimeTableDatas(Guid? agencyId)
    {
        using var _context = _GlobalContextFactory();
        _context.Database.SetCommandTimeout(60);
        // A null agencyId turns the filter off and returns every agency's rows. The final
        // OrderByDescending starts a new primary sort, so rows come newest ValidFrom first, with
        // ties broken by latest ValidTo.
        var query = _context.TimeTableData.Include(x => x.Agency)
            .Where(x => agencyId == null || x.AgencyId == agencyId)
            .OrderBy(x => x.AgencyId)
            .ThenBy(x => x.ValidFrom)
            .ThenBy(x => x.ValidTo)
            .OrderByDescending(x => x.ValidFrom)
            .ThenByDescending(x => x.ValidTo);

        return await query.ToListAsync();
    }

    public async Task<TimeTableData> GetTimeTableDataById(Guid timeTableDataId)
    {
        using var _context = _GlobalContextFactory();
        _context.Database.SetCommandTimeout(60);
        // Yields null when no row has this id.
        return await _context.TimeTableData.Include(x => x.Agency)
            .FirstOrDefaultAsync(x => x.TimeTableDataId == timeTableDataId);
    }

    public async Task<List<TransportPoint>> GetTransportPoints()
    {
        using var _context = _GlobalContextFactory();
        _context.Database.SetCommandTimeout(60);
        // Sorted by Name alone, across all agencies.
        var query = _context.TransportPoint
            .Include(x => x.TransportPointType)
            .Include(x => x.Agency)
            .Include(x => x.Platform)
            .OrderBy(x => x.Name);

        return await query.ToListAsync();
    }
}
