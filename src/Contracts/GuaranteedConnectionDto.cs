namespace SOLNOZO.Shared.Contracts.TimeTable.DTOs
{
    /// <summary>
    /// A guaranteed connection: the outbound trip waits at the stop for the inbound trip.
    /// </summary>
    public class GuaranteedConnectionDto
    {
        public int LineNumberInbound { get; set; }
        public int TripNumberInbound { get; set; }
        public Guid StopIdInbound { get; set; }
        public int? LineStopOrderInbound { get; set; }

        public int LineNumberOutbound { get; set; }
        public int TripNumberOutbound { get; set; }
        public Guid StopIdOutbound { get; set; }
        public int? LineStopOrderOutbound { get; set; }

        /// <summary>
        /// Rows where the trip arrives at the stop; a row with a stop order matches only that visit.
        /// </summary>
        public static List<GuaranteedConnectionDto> FilterTransfers(IEnumerable<GuaranteedConnectionDto> rows, int tripNumber, Guid stopId, int? stopOrder) =>
            rows.Where(x => x.TripNumberInbound == tripNumber && x.StopIdInbound == stopId
                && (x.LineStopOrderInbound == null || x.LineStopOrderInbound == stopOrder)).ToList();

        /// <summary>
        /// Rows where the trip departs from the stop; a row with a stop order matches only that visit.
        /// </summary>
        public static List<GuaranteedConnectionDto> FilterConnected(IEnumerable<GuaranteedConnectionDto> rows, int tripNumber, Guid stopId, int? stopOrder) =>
            rows.Where(x => x.TripNumberOutbound == tripNumber && x.StopIdOutbound == stopId
                && (x.LineStopOrderOutbound == null || x.LineStopOrderOutbound == stopOrder)).ToList();
    }
}
