/*
 * Plain data object for a stop group: its id and name.
 */
namespace SOLNOZO.Shared.Contracts.TimeTable.DTOs
{
    public class StopGroupDto
    {
        public Guid StopGroupId { get; set; }

        public string? Name { get; set; }
    }
}
