/*
 * Lists ordered pairs of nearby platforms in which at least one platform belongs to a given stop,
 * for returning to a client with distances and any stored transfer. The stop's platforms are found
 * through their parent transport point. That parent's coordinates become the centre of a radius
 * search over all platforms of the same agency. Distances are computed in memory, and transfers
 * between the nearby transport points are loaded once into a lookup used while pairing. The pairs
 * are sorted by the first and then the second platform number and mapped to DTOs, with all queries
 * sharing one context created per call.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using Microsoft.EntityFrameworkCore;
using SOLNOZO.Shared.Contracts.TimeTable.DTOs;
using SOLNOZO.Timetable.EFModels.Global;
using SOLNOZO.Timetable.Helpers;
using EFTransportPoint = SOLNOZO.Timetable.EFModels.Global.Entity.TransportPoint;

namespace SOLNOZO.Timetable.Services
{
    public partial class TimetableService : Interface.ITimetableService
    {
        
        public async Task<List<PlatformPairDto>> GetPlatformPairsByTransportPointIdAsync(Guid stopId, Guid? agencyId, double radiusMeters)
        {
            using GlobalContext globalCtx = _GlobalContextFactory();
            // The 60-second timeout applies to every command sent through this context, including
            // the agency-wide platform load below.
            globalCtx.Database.SetCommandTimeout(60);
            // 1️⃣ Транспортна точка заданого Stop
            Guid stopTransportPointId = await globalCtx.Stop
                .Where(s => s.StopId == stopId)
                .Select(s => s.TransportPointId)
                .FirstOrDefaultAsync();

            // Loading the parent is required because the first stop platform's parent supplies the
            // reference coordinates further down.
            var stopPlatformsQuery = globalCtx.Platform
                .AsNoTracking()
                .Include(x => x.TransportPoint)
                    .ThenInclude(tp => tp.Parent); // мінімальний включення, якщо потрібні дочірні дані

            // When agencyId is null, all child platforms of the stop are kept whatever their
            // agency.
            var stopPlatforms = await stopPlatformsQuery.Where(x => x.TransportPoint.ParentId == stopTransportPointId 
                && (agencyId == null || x.TransportPoint.AgencyId == agencyId)).ToListAsync();

            if (!stopPlatforms.Any())
                return [];

            // Only the first platform's agency is used for the neighbour search, so when no agency
            // filter was given and the stop's platforms belong to several agencies, platforms of
            // the other agencies are not considered.
            Guid? refAgencyId = stopPlatforms.First().TransportPoint.AgencyId;

            var referencePoint = stopPlatforms.First().TransportPoint.Parent;

            // Without parent coordinates there is no centre for the radius search, so the method
            // returns an empty list.
            if(referencePoint == null || referencePoint.Latitude == null || referencePoint.Longitude == null)
                return [];


            double refLat = (double)referencePoint.Latitude.Value;
            double refLon = (double)referencePoint.Longitude.Value;

            // 2️⃣ Шукаємо всі козирки в межах радіуса від першої козирки
            var nearbyPlatformsQuery = globalCtx.Platform
                .AsNoTracking()
                .Include(x => x.TransportPoint)
                    .ThenInclude(tp => tp.Parent);

            // All platforms of the agency are loaded. The filter only drops points without
            // coordinates or placed exactly at 0,0, so the load grows with the agency rather than
            // with the radius.
            List<EFModels.Global.Entity.Platform> agencyPlatforms = await nearbyPlatformsQuery.Where(x =>
                x.TransportPoint.AgencyId == refAgencyId &&
                x.TransportPoint.Latitude.HasValue &&
                x.TransportPoint.Longitude.HasValue &&
                !(x.TransportPoint.Latitude.Value == 0 && x.TransportPoint.Longitude.Value == 0))
                .ToListAsync();

            // 👉 обчислюємо відстань у пам’яті, SQL не чіпаємо
            List<EFModels.Global.Entity.Platform> nearbyPlatforms = agencyPlatforms
                .Where(s =>
                {
                    double distance = TDMath.GetDistanceMeters(
                        (double)s.TransportPoint.Latitude.Value,
                        (double)s.TransportPoint.Longitude.Value,
                        refLat,
                        refLon
                    );

                    // The bound is inclusive: with a 200 m radius, a platform exactly 200 m from
                    // the parent stop is kept.
                    return distance <= radiusMeters;
                })
                .ToList();

            // Stop platforms outside the radius or without coordinates are absent from this list,
            // so they get no pairs at all.
            if (!nearbyPlatforms.Any())
                return [];

            var pairs = new List<EFModels.Global.Entity.PlatformPairEntity>();
            // A hash set keeps the membership check inside the nested loop cheap.
            var stopPlatformIds = stopPlatforms.Select(s => s.PlatformId).ToHashSet();

            List<Guid> nearbyTransportPointIds = nearbyPlatforms.Select(p => p.TransportPointId).ToList();
            // Both ends must be nearby transport points, so transfers leading out of the radius
            // are never loaded; Contains over the in-memory list is translated by EF Core into a
            // membership test in one query.
            var transfers = await globalCtx.Transfer
                .Where(t =>
                    nearbyTransportPointIds.Contains(t.TransportPoint1Id) && // сутність з TransportPoint1
                    nearbyTransportPointIds.Contains(t.TransportPoint2Id))   // сутність з TransportPoint2
                .ToListAsync();

            // Тепер ви можете будувати словник трансферів для швидкого доступу
            var transferDict = transfers
                .GroupBy(t => (t.TransportPoint1Id, t.TransportPoint2Id))
                .ToDictionary(
                    g => g.Key,
                    g => g.First() // може бути кілька трансферів між тими самими TransportPoint
                );

            // Every ordered combination is visited, so each pair appears in both directions.
            // Example: with nearby A, B and C, where A is the only stop platform, the pairs are
            // A→B, A→C, B→A and C→A, while B→C and C→B are skipped.
            foreach(EFModels.Global.Entity.Platform fromPlatform in nearbyPlatforms)
            {
                foreach (EFModels.Global.Entity.Platform toPlatform in nearbyPlatforms)
                {
                    if (fromPlatform.PlatformId == toPlatform.PlatformId)
                        continue;

                    // Beta version process for adding trasnfer time between nearby TransportPoints
                    if(stopPlatformIds.Contains(fromPlatform.PlatformId) || stopPlatformIds.Contains(toPlatform.PlatformId))
                    {
                        // This is the direct distance between the two platforms; coordinates are
                        // present because nearby platforms passed the coordinate filter.
                        double distance = TDMath.GetDistanceMeters((double)fromPlatform.TransportPoint.Latitude.Value
                            , (double)fromPlatform.TransportPoint.Longitude.Value, (double)toPlatform.TransportPoint.Latitude.Value
                            , (double)toPlatform.TransportPoint.Longitude.Value);

                        // The key is directional, so a transfer stored only from B to A is not
                        // found for A→B. When nothing matches, the pair keeps a null transfer and
                        // its DTO a null TransferId.
                        transferDict.TryGetValue((fromPlatform.TransportPointId, toPlatform.TransportPointId), out EFModels.Global.Entity.Transfer? transfer);
                        // The later sort and DTO mapping read Number, Name, coordinate and key
                        // fields from this entity rather than from the platforms directly.
                        pairs.Add(new EFModels.Global.Entity.PlatformPairEntity
                        {
                            From = fromPlatform, To = toPlatform, DistanceMeters = distance, 
                            Transfer = transfer
                        });
                    }
                }
            }

            // 3️⃣ Мапимо у DTO для клієнта
            return pairs
                .OrderBy(x => x.Number)
                .ThenBy(x => x.Number2)
                .Select(x => new PlatformPairDto
                {
                    PlatformId = x.PlatformId,
                    Name = x.Name,
                    Number = x.Number,
                    Lat = x.Lat,
                    Lng = x.Lng,
                    FromExternalKey = x.FromExternalKey,

                    PlatformId2 = x.PlatformId2,
                    Name2 = x.Name2,
                    Number2 = x.Number2,
                    Lat2 = x.Lat2,
                    Lng2 = x.Lng2,
                    ToExternalKey = x.ToExternalKey,

                    // Beta version process for adding trasnfer time between nearby TransportPoints
            
                    TransferTimeMinutes = x.TransferTimeMinutes,
                    DistanceMeters = x.DistanceMeters,
                    TransferId = x.Transfer?.TransferId
                })
                .ToList();
        }
    }
}
