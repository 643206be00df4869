// Stand-in for the shop's REST API: JSON records kept in memory, one list per entity, at /api/{entity}.
using System.Text.Json.Nodes;

var app = WebApplication.Create(args);
var bang = new Dictionary<string, List<JsonObject>>(StringComparer.OrdinalIgnoreCase);
var khoa = new object();

List<JsonObject> DanhSach(string entity)
{
    if (!bang.TryGetValue(entity, out var ds))
    {
        bang[entity] = ds = new List<JsonObject>();
    }
    return ds;
}

// Stores the body under the entity's next Id (1, 2, …) and returns the stored record.
app.MapPost("/api/{entity}", (string entity, JsonObject body) =>
{
    lock (khoa)
    {
        var ds = DanhSach(entity);
        body["id"] = ds.Count + 1;
        ds.Add(body);
        return Results.Ok(body);
    }
});

// Replaces the record with the body's Id; 404 when there is none.
app.MapPut("/api/{entity}", (string entity, JsonObject body) =>
{
    lock (khoa)
    {
        var ds = DanhSach(entity);
        var i = ds.FindIndex(r => (int?)r["id"] == (int?)body["id"]);
        if (i < 0)
        {
            return Results.NotFound();
        }
        ds[i] = body;
        return Results.Ok();
    }
});

// The entity's records; each KhachHang comes with its NguoiDung's name, phone and e-mail.
app.MapGet("/api/{entity}", (string entity) =>
{
    lock (khoa)
    {
        var ds = DanhSach(entity).Select(r => r.DeepClone().AsObject()).ToList();
        if (entity.Equals("KhachHang", StringComparison.OrdinalIgnoreCase))
        {
            foreach (var kh in ds)
            {
                var nd = DanhSach("NguoiDung").Find(n => (int?)n["id"] == (int?)kh["nguoiDungId"]);
                foreach (var ten in new[] { "ho", "ten", "sdt", "gmail" })
                {
                    kh[ten] = nd?[ten]?.DeepClone();
                }
            }
        }
        return Results.Ok(ds);
    }
});

app.Run();
