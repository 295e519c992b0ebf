/*
 * Maps two HTTP endpoints under /api/v2/network, one listing stored network interfaces and one
 * changing a single interface's selection flag. The list endpoint reads all interfaces from the
 * repository and projects each into a response entry. The update endpoint loads the interface by
 * id and answers 404 when it is absent. Otherwise it saves a copy with only IsSelected taken from
 * the request, records a telemetry event, and returns the id, name and new selection.
 */
using TorneTro.Data;
using TorneTro.Telemetry;

namespace TorneTro.Api;

public static class NetworkEndpoints
{
    public static IEndpointRouteBuilder MapNetworkEndpoints(this IEndpointRouteBuilder app)
    {
        var group = app.MapGroup("/api/v2/network");

        // An empty repository yields an empty Interfaces list. InterfaceData and CreatedAt are not
        // part of the response.
        group.MapGet("/interfaces", async (INetworkInterfaceRepository repository, CancellationToken cancellationToken) =>
        {
            var interfaces = await repository.GetAllAsync(cancellationToken);
            return Results.Ok(new NetworkInterfacesResponse
            {
                Interfaces = interfaces.Select(ni => new NetworkInterfaceEntryDto
                {
                    Id = ni.Id,
                    Name = ni.Name,
                    Description = ni.Description,
                    IpAddress = ni.IpAddress,
                    MacAddress = ni.MacAddress,
                    IsSelected = ni.IsSelected,
                    LastSeen = ni.LastSeen,
                    FilterReason = ni.FilterReason
                }).ToList()
            });
        })
        .WithName("GetNetworkInterfaces")
        .Produces<NetworkInterfacesResponse>();

        group.MapPut("/interfaces/{id}", async (
            string id,
            UpdateNetworkInterfaceRequest request,
            INetworkInterfaceRepository repository,
            ITelemetryService telemetryService,
            CancellationToken cancellationToken) =>
        {
            var networkInterface = await repository.GetByIdAsync(id, cancellationToken);
            if (networkInterface is null)
                return Results.NotFound(new ErrorResponse<string>("Interface not found"));

            // Builds a new record instead of mutating the loaded one. Values come from the stored
            // record, so any field not listed here is not passed to SaveAsync.
            var updated = new Models.NetworkInformation
            {
                Id = networkInterface.Id,
                Name = networkInterface.Name,
                Description = networkInterface.Description,
                IpAddress = networkInterface.IpAddress,
                MacAddress = networkInterface.MacAddress,
                IsSelected = request.IsSelected,
                InterfaceData = networkInterface.InterfaceData,
                LastSeen = networkInterface.LastSeen,
                CreatedAt = networkInterface.CreatedAt
            };

            await repository.SaveAsync(updated, cancellationToken);
            // If SaveAsync throws, no event is recorded. The logged values are the stored ones
            // plus the requested selection.
            await telemetryService.RecordEventAsync("network.interface.toggled", new
            {
                networkInterface.Id,
                networkInterface.Name,
                networkInterface.IpAddress,
                Selected = request.IsSelected
            }, cancellationToken);

            return Results.Ok(new UpdateNetworkInterfaceResponse
            {
                Id = networkInterface.Id,
                Name = networkInterface.Name,
                IsSelected = request.IsSelected
            });
        })
        .WithName("UpdateNetworkInterface")
        .Produces<UpdateNetworkInterfaceResponse>()
        .Produces(StatusCodes.Status404NotFound);

        // Returning the builder lets further Map calls chain.
        return app;
    }
}
