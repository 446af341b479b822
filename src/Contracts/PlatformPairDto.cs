namespace SOLNOZO.Shared.Contracts.TimeTable.DTOs
{
    /// <summary>
    /// Flat pair of nearby platforms, From then To, with the distance and any transfer between them.
    /// </summary>
    public class PlatformPairDto
    {
        public Guid PlatformId { get; set; }
        public string? Name { get; set; }
        public string? Number { get; set; }
        public decimal? Lat { get; set; }
        public decimal? Lng { get; set; }
        public string? FromExternalKey { get; set; }

        public Guid PlatformId2 { get; set; }
        public string? Name2 { get; set; }
        public string? Number2 { get; set; }
        public decimal? Lat2 { get; set; }
        public decimal? Lng2 { get; set; }
        public string? ToExternalKey { get; set; }

        public short? TransferTimeMinutes { get; set; }
        public double DistanceMeters { get; set; }
        public Guid? TransferId { get; set; }
    }
}
