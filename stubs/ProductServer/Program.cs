// Stand-in for the product server (not available): the calls the app makes, on this machine.
// Products come from products.json and those the app deposits; deposits, uploaded images and logs
// are kept in the folder the PRITEVO_SERVER_DATA setting names (a temp folder by default).
using System.Text.Json.Nodes;

var builder = WebApplication.CreateBuilder(args);
var app = builder.Build();
var dossier = Directory.CreateDirectory(Environment.GetEnvironmentVariable("PRITEVO_SERVER_DATA") ?? Path.Combine(Path.GetTempPath(), "PriteVoServer")).FullName;
var images = Directory.CreateDirectory(Path.Combine(dossier, "images")).FullName;
var produits = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "products.json"))).AsArray();
var depots = new JsonArray();
var logs = new JsonArray();

app.MapGet("/api/Product/GetProductAPIByCode", (string code) =>
{
    lock (depots)
    {
        var produit = produits.Concat(depots).LastOrDefault(p => (string)p["barCode"] == code);
        return produit == null ? Results.NotFound() : Results.Text(produit.ToJsonString(), "application/json");
    }
});

app.MapPost("/api/Product/DepotProductFromMobile", (JsonObject depot) =>
{
    lock (depots)
    {
        depots.Add(new JsonObject
        {
            ["barCode"] = (string)depot["BarCode"], ["name"] = (string)depot["Name"], ["imageFace"] = (string)depot["ImageNameFace"],
            ["imagePile"] = (string)depot["ImageNamePile"], ["review"] = (string)depot["ClientReview"], ["productDetails"] = new JsonArray(),
        });
        File.WriteAllText(Path.Combine(dossier, "depots.json"), depots.ToJsonString());
    }
    return Results.Ok();
});

app.MapPost("/api/Product/UploadImage", async (IFormFile file) =>
{
    if (file.Length == 0) return Results.BadRequest();
    using var fichier = File.Create(Path.Combine(images, Path.GetFileName(file.FileName)));
    await file.CopyToAsync(fichier);
    return Results.Ok();
}).DisableAntiforgery();

app.MapGet("/images/{name}", (string name) =>
{
    var chemin = Path.Combine(images, Path.GetFileName(name));
    return File.Exists(chemin) ? Results.File(chemin, "image/jpeg") : Results.NotFound();
});

app.MapPost("/api/Log/AddNewLog", (JsonObject log) =>
{
    lock (logs)
    {
        logs.Add(log.DeepClone());
        File.WriteAllText(Path.Combine(dossier, "logs.json"), logs.ToJsonString());
    }
    Console.WriteLine("[log] " + log.ToJsonString());
    return Results.Ok(new { success = true });
});

app.MapGet("/site_recette/", () => Results.Content("<html><body><h1>Recettes</h1><p>Le forum des recettes de la communauté.</p></body></html>", "text/html"));

app.Run();

public partial class Program { }
