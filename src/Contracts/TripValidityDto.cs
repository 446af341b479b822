namespace SOLNOZO.Shared.Contracts.TimeTable.DTOs
{
    /// <summary>
    /// One date on which a trip runs.
    /// </summary>
    public class TripValidityDto
    {
        public Guid TripId { get; set; }

        public DateOnly ValidDate { get; set; }
    }
}
