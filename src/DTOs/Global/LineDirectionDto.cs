/*
 * Holds a line's direction as one byte, copied from a LineDirection entity or set directly after
 * construction.
 */
using SOLNOZO.Timetable.EFModels.Global.Entity;

namespace SOLNOZO.Timetable.DTOs.Global
{
    public class LineDirectionDto
    {
        public LineDirectionDto()
        {
        }

        public LineDirectionDto(LineDirection s)
        {
            Direction = s.Direction;
        }

        public byte Direction { get; set; }
    }
}
