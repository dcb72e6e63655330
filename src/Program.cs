/*
 * Hosts the Razor component pages with a scoped Application data service, serves wwwroot plus
 * node_modules under /lib, and redirects the root path to /Programas.
 */
using Microsoft.Extensions.FileProviders;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddRazorComponents();
builder.Services.AddScoped<EvlaTo.Data.Application>();

var app = builder.Build();
app.UseStaticFiles();
app.UseStaticFiles(new StaticFileOptions
{
    FileProvider = new PhysicalFileProvider(Path.Combine(app.Environment.ContentRootPath, "node_modules")),
    RequestPath = "/lib"
});
app.UseAntiforgery();
app.MapGet("/", () => Results.Redirect("/Programas"));
app.MapRazorComponents<EvlaTo.App>();
app.Run();
