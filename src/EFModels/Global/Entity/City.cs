/*
 * City name and its stops. CityId is the key through EF's naming convention.
 */
using System.Collections.Generic;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

public partial class City
{
    public int CityId { get; set; }

    public string Name { get; set; }

    public virtual ICollection<Stop> Stop { get; set; } = new List<Stop>();
}
