// Stand-in for the pricing REST service that the program calls through
// src/Utilities/CalcRESTDataContext.cs: the four region calls only, with the regions kept in
// memory while it runs. Listens on http://localhost:5000 unless --urls names another address.
var builder = WebApplication.CreateBuilder(args);
builder.WebHost.UseUrls(builder.Configuration["urls"] ?? "http://localhost:5000");
// Property names as the program's Region class and grid bindings spell them: ID, Name, Desc.
builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);
var app = builder.Build();

var regions = new List<Region>();
var gate = new object();

app.MapGet("/region/all", () =>
{
    lock (gate) return regions.ToList();
});

app.MapPost("/region/create", (string? name, string? description) =>
{
    lock (gate)
    {
        var region = new Region(regions.Count == 0 ? 1 : regions.Max(r => r.ID) + 1, name ?? "", description ?? "");
        regions.Add(region);
        return Results.Ok(region);
    }
});

app.MapPost("/region/update", (string? name, string? description, int region_id) =>
{
    lock (gate)
    {
        int index = regions.FindIndex(r => r.ID == region_id);
        if (index < 0) return Results.NotFound();
        regions[index] = new Region(region_id, name ?? "", description ?? "");
        return Results.Ok(regions[index]);
    }
});

app.MapGet("/region/remove", (int region_id) =>
{
    lock (gate)
        return regions.RemoveAll(r => r.ID == region_id) == 0 ? Results.NotFound() : Results.Ok();
});

app.Run();

record Region(int ID, string Name, string Desc);
