/*
 * Carries a timetable line's identity, validity period, directions, and the names of its line
 * type, network, transport type and city transport as settable properties. Two read-only
 * properties build display text from the validity dates.
 */
using System;
using System.Collections.Generic;
using SOLNOZO.Timetable.DTOs.Global;
using SOLNOZO.Timetable.EFModels.Global.Entity;
using SOLNOZO.Timetable.Helpers;

namespace SOLNOZO.Timetable.EFModels.Global.Entity
{
    public class LineDto
    {


        public Guid LineId { get; set; }

        public int Number { get; set; }

        public string? NumberText { get; set; }

        public string? Name { get; set; }


        /// <summary>
        /// Not initialized, so it is null on a newly constructed instance until something assigns
        /// it.
        /// </summary>
        public ICollection<LineDirectionDto> LineDirection { get; set; }


        public DateOnly ValidFrom { get; set; }

        public DateOnly? ValidTo { get; set; }


        /// <summary>
        /// Joins NumberText, Name and both formatted dates with single spaces and a dash. A null
        /// NumberText or Name becomes empty text but its separator space stays, so a null
        /// NumberText gives a leading space.
        /// </summary>
        public string LineWithName => $"{NumberText} {Name} {ValidFrom.ToDisplayString()} - {ValidTo.ToDisplayString()}";

        public string? ValidToFormated => ValidTo.ToDisplayString();

        public string? ExternalKey { get; set; }


        public byte LineTypeId { get; set; }

        public string? LineTypeName { get; set; }

        public string? LineTypeDescription { get; set; }


        public int? NetworkId { get; set; }
        public string? NetworkName { get; set; }


        public Guid TimeTableDataId { get; set; }

        public byte TransportTypeId { get; set; }

        public string? TransportTypeName { get; set; }

        public string? TransportTypeDescription { get; set; }


        public int? CityTransportId { get; set; }

        public string? CityTransportName { get; set; }

    }
}
