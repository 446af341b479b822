using SOLNOZO.Timetable.EFModels.Global;
using SOLNOZO.Timetable.Services.Interface;

namespace SOLNOZO.Timetable.Models.Interface
{
    /// <summary>
    /// The library's shared interface, registered by AddTDTimetableLib.
    /// </summary>
    public interface ITDTimetableLib
    {
        ITimetableService Timetable { get; }

        IAgencyService Agency { get; }

        GlobalContext CreateDbContext();
    }
}
