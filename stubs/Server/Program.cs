/*
 * Stand-in for the platform server, which is not in the repository: an ASP.NET Core program that
 * hosts the client's code-first gRPC services with protobuf-net.Grpc, keeps its state in memory
 * and serves the plain HTTP endpoints the client asks for its server version and update decision.
 * Start it with --urls http://127.0.0.1:<port>; it prints the setup access key at start. The
 * spaces' files are kept under the folder given with --storage <folder>, else under a folder of
 * its own in the temporary folder.
 */
using System.Net;
using Galrobex.Platform.ClientVersioning;
using Galrobex.ServerStandIn;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using ProtoBuf.Grpc.Server;

var builder = WebApplication.CreateBuilder(args);
// The address given with --urls takes HTTP/1.1 for the version queries and HTTP/2 for gRPC.
var address = new Uri(builder.Configuration["urls"]?.Split(';')[0] ?? "http://127.0.0.1:5080");
int http2Port = Http2PriorKnowledge.FreePort();
builder.WebHost.ConfigureKestrel(kestrel =>
{
	kestrel.Listen(IPAddress.Parse(address.Host), address.Port, listen => listen.Use(Http2PriorKnowledge.PassTo(http2Port)));
	kestrel.Listen(IPAddress.Loopback, http2Port, listen => listen.Protocols = HttpProtocols.Http2);
});
builder.Services.AddSingleton<Store>();
builder.Services.AddSingleton<Deliveries>();
builder.Services.AddHostedService<ScheduleRunner>();
builder.Services.AddCodeFirstGrpc();

var app = builder.Build();
var store = app.Services.GetRequiredService<Store>();
store.StorageFolder = app.Configuration["storage"] ?? Path.Combine(Path.GetTempPath(), "galrobex-stand-in", store.SystemId.ToString("N"));
app.Logger.LogWarning("Setup access key: {SetupKey}", store.SetupKey);

app.MapGrpcService<AnonymousUserService>();
app.MapGrpcService<RegisteredUserService>();
app.MapGrpcService<OrganizationService>();
app.MapGrpcService<EntityDeliveryService>();
app.MapGrpcService<ModelService>();
app.MapGrpcService<AgentService>();
app.MapGrpcService<PluginService>();
app.MapGrpcService<ToolsManagementService>();
app.MapGrpcService<OperationsManagementService>();
app.MapGrpcService<SecretsService>();
app.MapGrpcService<RegisteredEventsService>();
app.MapGrpcService<EventWorkflowsService>();
app.MapGrpcService<InferencingService>();
app.MapGrpcService<NotificationManagementService>();
app.MapGrpcService<InvitationsService>();
app.MapGrpcService<TeamService>();
app.MapGrpcService<SystemAdministrationService>();
app.MapGrpcService<TelemetryService>();
app.MapGrpcService<StorageService>();
app.MapGrpcService<ScheduleService>();
ChatPlugins.Start(store, app.Services.GetRequiredService<Deliveries>(), app.Logger);
LanguageModelStandIn.Map(app);

// The server's own version; clients compare it with theirs.
app.MapGet("/api/v1/server-version/semantic", () => new SemanticVersionDto { Major = 1, Minor = 0, Patch = 0 });
// This server holds no client builds, so no update is offered: the decision has no download.
app.MapGet("/api/v1/server-version/decision", (string appId, string channel) => new UpdateDecisionDto { AppId = appId, Channel = channel });
app.MapGet("/api/updates/decision", (string appId, string channel) => new UpdateDecisionDto { AppId = appId, Channel = channel });

app.Run();
