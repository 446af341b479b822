using System;
using System.Net;
using SOLNOZO.Shared.Contracts.TimeTable.DTOs;
using SOLNOZO.Timetable.EFModels.Global.Entity;

namespace SOLNOZO.Timetable.EFModels.Global.Entity
{
    public class TripSignDto
    {
        public Guid TripSignId { get; set; }

        public int? SignRegisterID { get; set; }

        public string? Symbol { get; set; }

        public string? Note { get; set; }

        public Guid TripId { get; set; }

        public SignRegisterDto? SignRegister { get; set; }

        /// <summary>
        /// Note and Symbol are HTML-encoded into the markup, and a null note gives an empty title
        /// attribute.
        /// </summary>
        public string SymbolFormatted => $"<span title='{WebUtility.HtmlEncode(Note ?? "")}'>{WebUtility.HtmlEncode(Symbol)}</span>";
    }
}
