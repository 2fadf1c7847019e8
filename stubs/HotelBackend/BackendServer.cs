// Stand-in for the hotel's Azure Mobile Apps backend (tables, push installations and tags) and, under
// /weather, for the OpenWeatherMap API. Data comes from Data/hotel.json and Data/weather.json. Each event
// there gives its day as Dias, days after the day the server starts, and Hora, its time of day: the server
// serves them as FechaHora, so the agenda has events this week and next week whatever day it runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace HotelBackend
{
    public static class BackendServer
    {
        public static string DataPath => Path.Combine(AppContext.BaseDirectory, "Data");

        public static WebApplication Start(int port)
        {
            var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions
            {
                ContentRootPath = AppContext.BaseDirectory,
                Args = new[] { "--hostBuilder:reloadConfigOnChange=false" }
            });
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.WebHost.UseUrls("http://127.0.0.1:" + port);
            var app = builder.Build();

            var hotel = JsonNode.Parse(File.ReadAllText(Path.Combine(DataPath, "hotel.json")));
            var hotelId = (string)hotel["HotelId"];
            var tables = hotel["Tables"].AsObject().ToDictionary(t => t.Key, t => t.Value.AsArray().Select(r => r.AsObject()).ToList());
            foreach (var e in tables["HotelEvento"])
                e["FechaHora"] = DateTime.Today.AddDays((int)e["Dias"]).Add(TimeSpan.Parse((string)e["Hora"])).ToString("s");
            var gate = new object();

            // Every row is returned, soft-deleted ones included, and query options such as $filter
            // or $top are not read. The Azure Mobile Apps backend applies them and leaves out
            // deleted rows unless asked.
            app.MapGet("/tables/{type}", (string type, string appid, HttpRequest request) =>
            {
                lock (gate)
                {
                    if (appid != hotelId || !tables.ContainsKey(type))
                        return Error(404, "unknown hotel or table: " + appid + ", " + type);
                    return Results.Json(new JsonArray(tables[type].Select(r => Output(r, request)).ToArray()));
                }
            });
            app.MapPost("/tables/{type}", (string type, JsonObject row, HttpRequest request) =>
            {
                lock (gate)
                {
                    if (!tables.ContainsKey(type))
                        return Error(404, "unknown table: " + type);
                    if (string.IsNullOrEmpty((string)row["Id"]))
                        row["Id"] = Guid.NewGuid().ToString("N");
                    if (Find(tables[type], (string)row["Id"]) != null)
                        return Error(409, "row exists: " + row["Id"]);
                    // Unlike the Azure backend, this stub sets no createdAt, updatedAt or version
                    // system properties, on insert or on update.
                    tables[type].Add(row);
                    Console.WriteLine("tables: {0} {1} inserted", type, row["Id"]);
                    return Results.Json(Output(row, request), statusCode: 201);
                }
            });
            // No version check is made, so a PATCH here never fails with the conflict the real
            // backend returns when versions differ.
            app.MapMethods("/tables/{type}/{id}", new[] { "PATCH" }, (string type, string id, JsonObject changes, HttpRequest request) =>
            {
                lock (gate)
                {
                    var row = tables.ContainsKey(type) ? Find(tables[type], id) : null;
                    if (row == null)
                        return Error(404, "unknown row: " + type + " " + id);
                    foreach (var change in changes)
                        row[change.Key] = change.Value?.DeepClone();
                    Console.WriteLine("tables: {0} {1} updated", type, id);
                    return Results.Json(Output(row, request));
                }
            });
            app.MapDelete("/tables/{type}/{id}", (string type, string id) =>
            {
                lock (gate)
                {
                    var row = tables.ContainsKey(type) ? Find(tables[type], id) : null;
                    if (row == null)
                        return Error(404, "unknown row: " + type + " " + id);
                    // Kept and marked, as the backend's soft delete does, so the next pull removes it locally.
                    row["deleted"] = true;
                    Console.WriteLine("tables: {0} {1} deleted", type, id);
                    return Results.NoContent();
                }
            });

            app.MapGet("/images/{file}", (string file) =>
            {
                var path = Path.Combine(DataPath, "images", file);
                if (!File.Exists(path))
                    path = Path.Combine(DataPath, "images", "blank.png");
                return Results.File(path, path.EndsWith(".png") ? "image/png" : "image/jpeg");
            });

            app.MapPost("/api/updatetags/{installationId}", (string installationId, JsonArray body) =>
            {
                Console.WriteLine("push: installation {0} tags {1}", installationId, string.Join(", ", body.Select(t => (string)t)));
                return Results.Ok();
            });
            // Only logged here: nothing is passed on to a notification hub as the real backend
            // does, so no push is sent from this registration.
            app.MapPut("/push/installations/{id}", (string id, JsonObject body) =>
            {
                var templates = body["templates"] is JsonObject t ? string.Join(", ", t.Select(p => p.Key)) : "";
                Console.WriteLine("push: installation {0} registered ({1}, channel {2}, templates {3})", id, body["platform"], body["pushChannel"], templates);
                return Results.NoContent();
            });
            app.MapDelete("/push/installations/{id}", (string id) =>
            {
                Console.WriteLine("push: installation {0} removed", id);
                return Results.NoContent();
            });

            Weather.Map(app, JsonNode.Parse(File.ReadAllText(Path.Combine(DataPath, "weather.json"))));

            app.StartAsync().GetAwaiter().GetResult();
            Console.WriteLine("HotelBackend listening on " + app.Urls.First());
            return app;
        }

        static JsonObject Find(List<JsonObject> rows, string id)
        {
            return rows.FirstOrDefault(r => (string)r["Id"] == id);
        }

        // A copy of the row whose relative ImageUri points at this server.
        static JsonObject Output(JsonObject row, HttpRequest request)
        {
            var copy = row.DeepClone().AsObject();
            if (copy["ImageUri"] is JsonValue uri && ((string)uri).StartsWith("/"))
                copy["ImageUri"] = request.Scheme + "://" + request.Host + (string)uri;
            return copy;
        }

        internal static IResult Error(int status, string message)
        {
            return Results.Json(new JsonObject { ["error"] = message }, statusCode: status);
        }
    }
}
