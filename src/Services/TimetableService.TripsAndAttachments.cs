/*
 * Looks up trips and the details of a single trip, and hands them back as DTOs. GetTripsAsync
 * flattens the request's polyline and passes every filter to GlobalContext.FilterTrip. The other
 * two methods each load one trip with its stops ordered by Sequence and throw when the trip is
 * missing. GetTripDetailAsync then changes the attachment list in three passes: it fetches or
 * drops existing attachments, appends POD documents, and turns local trip_attachment files into
 * URLs. Each method opens and disposes its own GlobalContext.
 */
using Mapster;
using Microsoft.EntityFrameworkCore;
using NetTopologySuite.Geometries;
using SOLNOZO.Shared.Contracts.TimeTable.API;
using SOLNOZO.Shared.Contracts.TimeTable.DTOs;
using SOLNOZO.Timetable.EFModels.Global;
using SOLNOZO.Timetable.EFModels.Global.Entity;
using SOLNOZO.Timetable.Services.Interface;

namespace SOLNOZO.Timetable.Services;

public partial class TimetableService : ITimetableService
{
    public async Task<List<PaginatedTripDto>> GetTripsAsync(TripFilterReq req)
    {
        // Only the date, status, limit and page values are read from this mapped copy; every other
        // filter comes from req directly.
        var q = req.Adapt<EpochTripFilterReq>();

        await using var context = new GlobalContext();

        // The coordinates are flattened into alternating latitude and longitude values, so two
        // points become [lat1, lon1, lat2, lon2]. With no polyline an empty list is passed, not
        // null.
        List<double> polyline = new List<double>();
        if (req.PolylineDto is not null)
        {
            foreach (PointDto v in req.PolylineDto.Coordinates)
            {
                polyline.Add(double.Parse(v.Latitude.ToString()));
                polyline.Add(double.Parse(v.Longitude.ToString()));
            }
        }

        // Missing dates stay null rather than becoming epoch 0, while a missing score is sent as
        // 0.
        return await context.FilterTrip(
            userId: req.UserId,
            fromEpoch: q.Fromdate.HasValue ? q.Fromdate.Value.ToUnixTimeMilliseconds() : null,
            toEpoch: q.Todate.HasValue ? q.Todate.Value.ToUnixTimeMilliseconds() : null,
            status: q.Status,
            score: req.Score == null ? 0 : req.Score.Value,
            vehiclePlate: req.VehiclePlate,
            driverName: req.DriverName,
            customerName: req.CustomerName,
            createdBy: req.CreatedBy,
            customerId: req.CustomerId,
            customerCode: req.CustomerCode,
            trailerDto: req.TrailerDto,
            tripStatus: req.TripStatus,
            vehicleTypeDto: req.VehicleTypeDto,
            sealNumbersDto: req.SealNumbersDto,
            originCityDto: req.OriginCityDto,
            destinationCityDto: req.DestinationCityDto,
            originCountryDto: req.OriginCountryDto,
            destinationCountryDto: req.DestinationCountryDto,
            vehicleManufacturerDto: req.VehicleManufacturerDto,
            submissionTypeDto: req.SubmissionTypeDto,
            polyline: polyline,
            limit: q.limit,
            page: q.Page);
    }

    public async Task<List<StopDto>> GetTripStopsAsync(Guid tripId)
    {
        await using var context = new GlobalContext();

        // Stops come back sorted by Sequence, each with its TripActivity, and the whole trip is
        // then mapped by Mapster into the stop list.
        var trip = await context.Trip
                                .Include(x => x.TripStops.OrderBy(x => x.Sequence))
                                .ThenInclude(x => x.TripActivity)
                                .FirstOrDefaultAsync(p => p.Id == tripId);

        if (trip == null)
        {
            throw new Exception("Trip not found");
        }

        return trip.Adapt<List<StopDto>>();
    }

    public async Task<List<TripDetailDto>> GetTripDetailAsync(Guid tripId)
    {
        await using var context = new GlobalContext();

        var trip = await context.Trip
                                .Include(x => x.TripStops.OrderBy(x => x.Sequence))
                                .ThenInclude(x => x.TripActivity)
                                .FirstOrDefaultAsync(p => p.Id == tripId);

        if (trip == null)
        {
            throw new Exception("Trip not found");
        }

        var tripDetails = new List<TripDetailDto>();
        var tripDetailDto = new TripDetailDto();

        tripDetailDto.VehicleDetail = trip.Adapt<VehicleDetail>();
        tripDetailDto.Attachments = trip.Attachments.Adapt<List<TripAttachmentDto>>();

        if (tripDetailDto.Attachments is not null)
        {
            var failureIndexes = new List<int>();
            // An empty FileSrc is only logged, and the attachment stays in the list. Only relative
            // URLs that are not under /api/ are marked for removal.
            for (int i = 0; i < tripDetailDto.Attachments.Count; i++)
            {
                var url = tripDetailDto.Attachments[i].FileSrc;

                if (string.IsNullOrWhiteSpace(url))
                {
                    Console.WriteLine($"Attachment[{i}] FileSrc is empty");
                    continue;
                }

                if (url.StartsWith("/api/", StringComparison.OrdinalIgnoreCase))
                {
                    // For "/api/Document/a.pdf", Substring gives "/Document/a.pdf" and TrimStart
                    // gives "Document/a.pdf", which is then passed with "api" to
                    // HttpExtensions.Blub.
                    var relative = url.Substring("/api".Length).TrimStart('/');
                    var resolvedUrl = HttpExtensions.Blub( "api", relative);
                    await TimetableExtensions.TryDownloadAndConvertAsync(resolvedUrl, $"trip_attachment_{url.ToSafeFileName()}");
                }
                else
                {
                    if (Uri.TryCreate(url, UriKind.Absolute, out var uri))
                    {
                        // The fetch is handed over as a delegate, so the HTTP request happens
                        // inside TryDownloadAndConvertAsync.
                        await TimetableExtensions.TryDownloadAndConvertAsync(
                            async () => await HttpExtensions.GetHttpClientFileAsync(uri),
                            $"trip_attachment_{url.ToSafeFileName()}");
                    }
                    else
                    {
                        failureIndexes.Add(i);
                    }
                }
            }

            // Jetzt pro Index rückwärts löschen (sortieren sichert aufsteigend)
            failureIndexes.Sort();
            // Removing from the highest index down keeps the lower indexes valid. Removing 1 then
            // 3 in ascending order would instead hit the item that had shifted into slot 3.
            for (int j = failureIndexes.Count - 1; j >= 0; j--)
            {
                var idx = failureIndexes[j];
                var removed = tripDetailDto.Attachments[idx];
                Console.WriteLine($"Removing attachment: Id={removed.Id}, FileName={removed?.FileName}, FileSrc='{removed.FileSrc}'");
                tripDetailDto.Attachments.RemoveAt(idx);
            }
        }

        // pod docs
        var pods = await context.FetchCdpDocuments(trip, "POD");

        if (pods != null && pods.Any())
        {
            if (tripDetailDto.Attachments == null)
            {
                tripDetailDto.Attachments = new List<TripAttachmentDto>();
            }

            var podAttachments = pods
                .Select(e =>
                {
                    // pick first non-empty, non-url string
                    var raw = e.FileSrc ?? "";
                    // A FileSrc such as "trip_attachment_x.pdf" is kept, while an empty value or
                    // one starting with "http" falls back to Url, or to "" when Url is null.
                    var fileSrc = !string.IsNullOrWhiteSpace(raw) && !raw.StartsWith("http", StringComparison.OrdinalIgnoreCase) ? raw : e.Url ?? "";
                    return new TripAttachmentDto
                    {
                        Id = e.Id,
                        FileName = string.IsNullOrWhiteSpace(e.OriginalFileName) ? (e.FileName ?? "") : e.OriginalFileName,
                        FileSrc = fileSrc,
                        FileType = "POD"
                    };
                })
                .ToList();

            // avoid duplicates
            podAttachments = [.. podAttachments.Where(pa => !tripDetailDto.Attachments.Any(a => a.FileName == pa.FileName))];

            if (podAttachments.Any())
            {
                tripDetailDto.Attachments.AddRange(podAttachments);
            }
        }
        // end pod docs

        if (tripDetailDto.Attachments is not null && tripDetailDto.Attachments.Count > 0)
        {
            foreach (var v in tripDetailDto.Attachments)
            {
                // local attachments
                if (v.FileSrc?.StartsWith("trip_attachment") == true)
                {
                    // Only existing local files are rewritten; a trip_attachment name with no file
                    // behind it keeps its bare value.
                    if (FileInfoExtensions.FileExists(v.FileSrc))
                    {
                        var timetableDocumentsUri = new UriBuilder
                        {
                            Scheme = Browser.CurrentPage.Request.Scheme,
                            Host = Browser.CurrentPage.Request.Host.Value,
                            Path = $"api/Document/{v.FileSrc}"
                        };

                        v.FileSrc = timetableDocumentsUri.ToString();
                    }
                }
            }
        }

        // The result is always a list holding exactly one detail entry.
        tripDetails.Add(tripDetailDto);

        return tripDetails;
    }
}
