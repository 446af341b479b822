/*
 * Maps one stop's position within a line direction to a row, linking a LineDirection and a Stop
 * and holding the TripStop rows that refer back to it. InverseProperty pairs each navigation with
 * its collection on the other class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable
namespace SOLNOZO.Timetable.EFModels.Global.Entity
{
    [Index("LineDirectionId", Name = "IX_LineStop_LineDirectionId")]
    [Index("StopId", Name = "IX_LineStop_StopId")]
    [Index("LineDirectionId", "StopOrder", Name = "UI_LineDirectionID_StopOrder", IsUnique = true)]
    public class LineStop
    {
        [Key]
        public Guid LineStopId { get; set; }
        public Guid LineDirectionId { get; set; }
        public Guid StopId { get; set; }
        public int StopOrder { get; set; }
        /// <summary>
        /// Nullable, so a line stop may carry no tariff group number.
        /// </summary>
        public int? TariffGroupNumber { get; set; }
        public bool IsEntry { get; set; }
        public string ArrivalMessage { get; set; }
        public string DepartureMessage { get; set; }

        [ForeignKey("LineDirectionId")]
        [InverseProperty("LineStop")]
        public virtual LineDirection LineDirection { get; set; }
        [ForeignKey("StopId")]
        [InverseProperty("LineStop")]
        public virtual Stop Stop { get; set; }
        /// <summary>
        /// Starts as an empty list, so trips can be added before the entity is saved; EF adds
        /// loaded rows to it.
        /// </summary>
        [InverseProperty("LineStop")]
        public virtual ICollection<TripStop> TripStop { get; set; } = new List<TripStop>();
    }
}
