/*
 * Carrier with a name, an int ExternalKey and its lines. With no attributes, CarrierId becomes the
 * key through EF's naming convention.
 */
using System;
using System.Collections.Generic;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

public partial class Carrier
{
    public Guid CarrierId { get; set; }

    public string Name { get; set; }

    public int ExternalKey { get; set; }

    public virtual ICollection<Line> Line { get; set; } = new List<Line>();
}
