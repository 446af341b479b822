/*
 * Contract for loading agencies asynchronously as AgencyDto lists, filtered by number, type or id.
 */
using Mapster;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SOLNOZO.Timetable.EFModels.Global;
using SOLNOZO.Timetable.EFModels.Global.Entity;

namespace SOLNOZO.Timetable.Services.Interface
{
    public interface IAgencyService
    {
        /// <summary>
        /// Defaults are 0, 0 and Guid.Empty; new Guid() is written because Guid.Empty is not a
        /// compile-time constant and cannot be a default argument.
        /// </summary>
        Task<List<SOLNOZO.Timetable.EFModels.Global.Entity.AgencyDto>> GetAgenciesAsync(int agencyNumber = 0, int agencyType = 0, Guid AgencyId = new Guid());
    }
}
