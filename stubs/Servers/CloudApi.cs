// Stands in for the DoseVision cloud API (the routes of the application's OpenApiClient, under /api/) and for the web
// page an invited user is sent to after sign-in (/getting-started, where the person at the browser joins). One
// organisation in memory: its users, the devices registered to it with their calibration and user, the data blocks
// added with their uploaded data, and the feedback sent. Its subscription is not active until set through the
// stand-in's own call, PUT /stand-in/subscription/{status} (1 = active); users are added with POST /stand-in/users;
// PUT /stand-in/status/{code} sets the status its root answers with (200 at start); GET /stand-in/state shows the
// store. Who calls comes from the identity provider's access tokens.
using System.Text.Json;

namespace Melnolin.Stubs.Servers;

public static class CloudApi
{
    public sealed record User(Guid Id, string Subject, string DisplayName, string? Role, bool Invited, int[] Permissions);

    public sealed record Device(Guid Id, string SerialNumber, int Type, JsonElement? Calibration = null, Guid? UserId = null);

    public sealed record DataBlock(Guid Id, Guid DeviceId, Guid? UserId, DateTimeOffset Start, DateTimeOffset End, double AccumulatedDose, double PeakDoseRate, string? Data = null);

    public sealed record Registration(string SerialNumber, int Type);

    public sealed record Assignment(Guid OrganisationId, int DeviceType, string SerialNumber, Guid UserId);

    public sealed class Store
    {
        public Guid OrganisationId { get; } = Guid.NewGuid();
        public int SubscriptionStatus { get; set; }
        public List<User> Users { get; } = new();
        public List<Device> Devices { get; } = new();
        public List<DataBlock> DataBlocks { get; } = new();
        public List<JsonElement> Feedback { get; } = new();
    }

    public static void Map(WebApplication app, Func<HttpRequest, string?> signedIn)
    {
        var store = new Store();
        var browserSubject = IdentityProvider.BrowserSubject(app.Configuration);
        string Https() => app.Urls.FirstOrDefault(x => x.StartsWith("https:")) ?? throw new InvalidOperationException("No https URL in --urls.");
        object Profile(User user) => new
        {
            user.Id, user.DisplayName, user.Role, IsActive = !user.Invited, Status = user.Invited ? 1 : 0, user.Permissions,
            Organisation = new { Id = store.OrganisationId, store.SubscriptionStatus },
            Avatar = new { BackgroundColour = "#54BBAB", BackgroundImage = (string?)null },
        };
        // Serial numbers are compared by value, so "0001234" and "1234" name one device.
        Device? Find(string serialNumber) => store.Devices.FirstOrDefault(x => ulong.Parse(x.SerialNumber) == ulong.Parse(serialNumber));

        var status = 200;
        app.MapGet("/", () => Results.Text("DoseVision cloud API stand-in", statusCode: status));
        app.MapGet("getting-started", () =>
        {
            lock (store)
            {
                var user = store.Users.FirstOrDefault(x => x.Subject == browserSubject);
                store.Users.Remove(user!);
                store.Users.Add(user is null ? new User(Guid.NewGuid(), browserSubject, browserSubject, null, false, []) : user with { Invited = false });
            }
            return Results.Content("<h1>Welcome to DoseVision</h1>", "text/html");
        });

        var api = app.MapGroup("api");
        api.MapGet("openid-client-configuration", () => new
        {
            ClientId = IdentityProvider.ClientId, Authority = Https(), MetadataAddress = Https() + "/.well-known/openid-configuration",
            Scopes = new[] { "openid", "profile", "offline_access" },
        });
        api.MapGet("web-ui-routes", (HttpRequest request) => new { GettingStarted = $"{request.Scheme}://{request.Host}/getting-started" });
        api.MapPost("feedback", (JsonElement feedback) => { lock (store) store.Feedback.Add(feedback); });

        var me = api.MapGroup("").AddEndpointFilter(async (context, next) =>
        {
            lock (store) context.HttpContext.Items["user"] = store.Users.FirstOrDefault(x => x.Subject == signedIn(context.HttpContext.Request));
            return signedIn(context.HttpContext.Request) is null ? Results.Unauthorized() : context.HttpContext.Items["user"] is null ? Results.NotFound() : await next(context);
        });
        me.MapGet("users/me", (HttpContext context) => Profile((User)context.Items["user"]!));
        me.MapGet("sync/users/me", (HttpContext context) => Profile((User)context.Items["user"]!));

        // The rest of the sync client's calls need an active member of an organisation with an active subscription.
        var sync = me.MapGroup("sync").AddEndpointFilter(async (context, next) =>
            ((User)context.HttpContext.Items["user"]!).Invited || store.SubscriptionStatus != 1 ? Results.StatusCode(403) : await next(context));
        sync.MapGet("users", () => { lock (store) return store.Users.Select(Profile).ToList(); });
        sync.MapGet("devices", () => { lock (store) return store.Devices.Select(x => new { x.Id, x.SerialNumber }).ToList(); });
        sync.MapPost("devices/register", (Registration registration) =>
        {
            lock (store)
            {
                var device = Find(registration.SerialNumber) ?? new Device(Guid.NewGuid(), registration.SerialNumber, registration.Type);
                store.Devices.Remove(device);
                store.Devices.Add(device);
                return device.Id;
            }
        });
        sync.MapPost("devices/deregister", (Registration registration) =>
        {
            lock (store) return store.Devices.Remove(Find(registration.SerialNumber)!) ? Results.Ok() : Results.NotFound();
        });
        sync.MapPost("devices/calibration", (JsonElement calibration) =>
        {
            lock (store)
            {
                if (Find(calibration.GetProperty("SerialNumber").GetString()!) is not { } device) return Results.NotFound();
                store.Devices[store.Devices.IndexOf(device)] = device with { Calibration = calibration };
                return Results.Ok();
            }
        });
        sync.MapPost("devices/assign", (Assignment assignment) =>
        {
            lock (store)
            {
                if (assignment.OrganisationId != store.OrganisationId || (assignment.UserId != Guid.Empty && store.Users.All(x => x.Id != assignment.UserId)))
                    return Results.BadRequest();
                if (Find(assignment.SerialNumber) is not { } device) return Results.NotFound();
                store.Devices[store.Devices.IndexOf(device)] = device with { UserId = assignment.UserId };
                return Results.Ok(device.Id);
            }
        });
        sync.MapPost("datablocks", (DataBlock dataBlock) =>
        {
            lock (store)
            {
                if (store.Devices.All(x => x.Id != dataBlock.DeviceId)) return Results.NotFound();
                store.DataBlocks.Add(dataBlock = dataBlock with { Id = Guid.NewGuid(), Data = null });
                return Results.Ok(dataBlock.Id);
            }
        });
        sync.MapPut("devices/{deviceId:guid}/datablocks/{id:guid}/data", async (Guid deviceId, Guid id, IFormFile data) =>
        {
            var text = await new StreamReader(data.OpenReadStream()).ReadToEndAsync();
            lock (store)
            {
                var index = store.DataBlocks.FindIndex(x => x.Id == id && x.DeviceId == deviceId);
                if (index < 0) return Results.NotFound();
                store.DataBlocks[index] = store.DataBlocks[index] with { Data = text };
                return Results.Ok();
            }
        }).DisableAntiforgery();

        app.MapPut("stand-in/subscription/{status:int}", (int status) => { lock (store) store.SubscriptionStatus = status; });
        app.MapPut("stand-in/status/{code:int}", (int code) => status = code);
        app.MapPost("stand-in/users", (User user) =>
        {
            lock (store) store.Users.Add(user = user with { Id = user.Id == Guid.Empty ? Guid.NewGuid() : user.Id, Permissions = user.Permissions ?? [] });
            return user.Id;
        });
        app.MapGet("stand-in/state", () => { lock (store) return JsonSerializer.Serialize(store); });
    }
}
