/*
 * Bundles a trip's stops, route points and signs. Each list starts empty, so readers of a new
 * instance never see null.
 */
using System.Collections.Generic;
using SOLNOZO.Timetable.EFModels.Global.Entity;

namespace SOLNOZO.Timetable.EFModels.Global.Entity
{
    public class TripDetailData
    {
        public List<TripDetailDto> TripStops { get; set; } = new(); 
        public List<StopShapePointDto> RoutePoints {get; set; } = new();
        public List<TripSignDto> TripSigns { get; set; } = new();
    }
}
