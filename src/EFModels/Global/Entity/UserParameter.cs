/*
 * EF Core entity linking a user id to a Parameter; the composite key of UserId and ParameterId
 * allows each parameter at most once per user.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

/// <summary>
/// One user's value of a parameter.
/// </summary>
[PrimaryKey("UserId", "ParameterId")]
public partial class UserParameter
{
    public Guid UserId { get; set; }

    public Guid ParameterId { get; set; }

    [ForeignKey("ParameterId")]
    [InverseProperty("UserParameter")]
    public virtual Parameter Parameter { get; set; }
}
