/*
 * One latitude and longitude pair, held as decimals, used as route points.
 */
using SOLNOZO.Timetable.EFModels.Global.Entity;

namespace SOLNOZO.Timetable.EFModels.Global.Entity
{
    public class StopShapePointDto
    {
        public decimal Latitude { get; set; }
        public decimal Longitude { get; set; }
    }
}
