/*
 * Sets up the admin web app with interactive server-rendered Razor components, an IApiService
 * whose HttpClient is based at the ApiUrl setting, and the AutoMapper profiles found in this
 * assembly, then serves them.
 */
using Admin.Components;
using Admin.Service;
using Admin.Service.IService;

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddRazorComponents()
    .AddInteractiveServerComponents();
builder.Services.AddHttpClient<IApiService, ApiService>(client =>
{
    client.BaseAddress = new Uri(builder.Configuration["ApiUrl"]);
});
builder.Services.AddAutoMapper(typeof(Program));

var app = builder.Build();

app.UseAntiforgery();
app.MapStaticAssets();
app.MapRazorComponents<App>()
    .AddInteractiveServerRenderMode();

app.Run();
