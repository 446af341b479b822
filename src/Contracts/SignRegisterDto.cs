/*
 * Plain data object for a sign register entry: id, symbol, image bytes and note.
 */
namespace SOLNOZO.Shared.Contracts.TimeTable.DTOs
{
    public class SignRegisterDto
    {
        public int SignRegisterID { get; set; }

        public string? Symbol { get; set; }

        public byte[]? Image { get; set; }

        public string? Note { get; set; }
    }
}
