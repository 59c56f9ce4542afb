/*
 * Starts the web host with the file management module, with ABP's telemetry off.
 */
using gardenor.lims.filemanagement;

var builder = WebApplication.CreateBuilder(args);
builder.Configuration["Abp:Telemetry:IsEnabled"] = "false";
var abpApplication = builder.Services.AddApplication<filemanagementHttpApiModule>();
var app = builder.Build();
abpApplication.Initialize(app.Services);
app.MapControllers();
app.Run();
