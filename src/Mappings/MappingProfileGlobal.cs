/*
 * Registers Mapster mappings from the global entity model to its DTOs. Mapster calls Register with
 * a TypeAdapterConfig, and any member not mapped here is matched by name. Line, Stop and Platform
 * copy fields of related entities into flat DTO properties.
 */
using Mapster;
using SOLNOZO.Timetable.DTOs.Global;
using SOLNOZO.Timetable.EFModels.Global.Entity;

namespace SOLNOZO.Timetable.Mappings
{
    public class MappingProfileGlobal : IRegister
    {
        public void Register(TypeAdapterConfig config)
        {
            #region Global

            // AgencyDto is filled by name matching alone.
            config.NewConfig<Agency, AgencyDto>();

            // Each line direction becomes a new LineDirectionDto that carries only its Direction.
            // Names and descriptions come from the related network, transport type and line type.
            config.NewConfig<Line, LineDto>()
                  .Map(dest => dest.LineDirection, src => src.LineDirection.Select(x => new LineDirectionDto { Direction = x.Direction }).ToList())
                  .Map(dest => dest.NetworkName, src => src.Network.Name)
                  .Map(dest => dest.TransportTypeName, src => src.TransportType.Name)
                  .Map(dest => dest.TransportTypeDescription, src => src.TransportType.Description)
                  .Map(dest => dest.LineTypeName, src => src.LineType.Name)
                  .Map(dest => dest.LineTypeDescription, src => src.LineType.Description);

            // A stop's name, position, agency, key and municipality come from its TransportPoint.
            // Coordinates are narrowed to float and stay null when absent. A missing AgencyId
            // becomes Guid.Empty rather than null.
            config.NewConfig<Stop, StopDto>()
                    .Map(dest => dest.Name, src => src.TransportPoint.Name)
                    .Map(dest => dest.Latitude, src => src.TransportPoint.Latitude.HasValue ? (float)src.TransportPoint.Latitude : (float?)null)
                    .Map(dest => dest.Longitude, src => src.TransportPoint.Longitude.HasValue ? (float)src.TransportPoint.Longitude : (float?)null)
                    .Map(dest => dest.AgencyId, src => src.TransportPoint.AgencyId ?? Guid.Empty)
                    .Map(dest => dest.AgencyName, src => src.TransportPoint.Agency.Name)
                    .Map(dest => dest.ExternalKey, src => src.TransportPoint.ExternalKey)
                    .Map(dest => dest.StopTypeName, src => src.StopType.Name)
                    .Map(dest => dest.CityTransportName, src => src.TransportPoint.CityTransport.Name)
                    .Map(dest => dest.MunicipalityName, src => src.TransportPoint.Municipality.Name)
                    .Map(dest => dest.MunicipalityShortName, src => src.TransportPoint.Municipality.ShortName);

            // Platform coordinates keep double precision, unlike the float coordinates in StopDto,
            // and a missing value stays null.
            config.NewConfig<Platform, PlatformDto>()
                     .Map(dest => dest.Name, src => src.TransportPoint.Name)
                     .Map(dest => dest.AgencyName, src => src.TransportPoint.Agency.Name)
                     .Map(dest => dest.ExternalKey, src => src.TransportPoint.ExternalKey)
                     .Map(dest => dest.Latitude, src => src.TransportPoint.Latitude.HasValue ? (double)src.TransportPoint.Latitude : (double?)null)
                     .Map(dest => dest.Longitude, src => src.TransportPoint.Longitude.HasValue ? (double)src.TransportPoint.Longitude : (double?)null);
            #endregion
        }
    }
}
