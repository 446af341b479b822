using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

/// <summary>
/// Row of the database view view_Line; the model names none of its columns.
/// </summary>
[Keyless]
public partial class view_Line
{
}
