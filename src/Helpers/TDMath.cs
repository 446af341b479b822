/*
 * Computes the great-circle distance in meters between two latitude/longitude points given in
 * degrees, using the haversine formula with a mean Earth radius of 6,371,000 m.
 */
namespace SOLNOZO.Timetable.Helpers
{
    public class TDMath
    {
        public static double GetDistanceMeters(double lat1, double lon1, double lat2, double lon2)
        {
            double radLat1 = Math.PI * lat1 / 180;
            double radLat2 = Math.PI * lat2 / 180;
            // theta is the latitude difference in radians, and radTheta is the longitude
            // difference.
            double theta = radLat2 - radLat1;
            double radTheta = Math.PI * (lon2 - lon1) / 180;
            double dist = Math.Sin(theta / 2) * Math.Sin(theta / 2) + Math.Cos(radLat1) * Math.Cos(radLat2) * Math.Sin(radTheta / 2) * Math.Sin(radTheta / 2);
            double c = 2 * Math.Atan2(Math.Sqrt(dist), Math.Sqrt(1 - dist));

            return 6371000 * c;
        }
    }
}
