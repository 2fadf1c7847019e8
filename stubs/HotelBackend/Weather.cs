// Stand-in for the OpenWeatherMap API (current weather and daily forecast), answered from Data/weather.json.
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace HotelBackend
{
    static class Weather
    {
        public static void Map(WebApplication app, JsonNode data)
        {
            app.MapGet("/weather/data/2.5/weather", (string q, string units, string lang) =>
            {
                var city = FindCity(data, q);
                if (city == null)
                    return NotFound();
                var day = Days(city)[0];
                // Pressure, wind and clouds are fixed, and feels_like repeats the day temperature,
                // where the real API reports measured values.
                return Results.Json(new JsonObject
                {
                    ["coord"] = new JsonObject { ["lon"] = (double)city["lon"], ["lat"] = (double)city["lat"] },
                    ["weather"] = Conditions(data, day, lang),
                    ["base"] = "stations",
                    ["main"] = new JsonObject
                    {
                        ["temp"] = Temp(day, "day", units),
                        ["feels_like"] = Temp(day, "day", units),
                        ["temp_min"] = Temp(day, "min", units),
                        ["temp_max"] = Temp(day, "max", units),
                        ["pressure"] = 1015,
                        ["humidity"] = (int)day["humidity"]
                    },
                    ["wind"] = new JsonObject { ["speed"] = 3.1, ["deg"] = 220 },
                    ["clouds"] = new JsonObject { ["all"] = 20 },
                    ["dt"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
                    ["sys"] = new JsonObject { ["country"] = (string)city["country"] },
                    ["id"] = (int)city["id"],
                    ["name"] = (string)city["name"],
                    ["cod"] = 200
                });
            });
            app.MapGet("/weather/data/2.5/forecast/daily", (string q, string units, string lang, int? cnt) =>
            {
                var city = FindCity(data, q);
                if (city == null)
                    return NotFound();
                var days = Days(city);
                var count = cnt ?? 7;
                // Each forecast day repeats the same fixed pressure, speed, deg and clouds. When
                // cnt asks for more days than the data holds, the data's days are reused in a
                // cycle.
                var today = new DateTimeOffset(DateTime.UtcNow.Date.AddHours(12), TimeSpan.Zero);
                var list = new JsonArray();
                for (var i = 0; i < count; i++)
                {
                    var day = days[i % days.Length];
                    list.Add(new JsonObject
                    {
                        ["dt"] = today.AddDays(i).ToUnixTimeSeconds(),
                        ["temp"] = new JsonObject
                        {
                            ["day"] = Temp(day, "day", units),
                            ["min"] = Temp(day, "min", units),
                            ["max"] = Temp(day, "max", units),
                            ["night"] = Temp(day, "night", units),
                            ["eve"] = Temp(day, "eve", units),
                            ["morn"] = Temp(day, "morn", units)
                        },
                        ["pressure"] = 1015,
                        ["humidity"] = (int)day["humidity"],
                        ["weather"] = Conditions(data, day, lang),
                        ["speed"] = 3.1,
                        ["deg"] = 220,
                        ["clouds"] = 20
                    });
                }
                return Results.Json(new JsonObject
                {
                    ["city"] = new JsonObject
                    {
                        ["id"] = (int)city["id"],
                        ["name"] = (string)city["name"],
                        ["coord"] = new JsonObject { ["lon"] = (double)city["lon"], ["lat"] = (double)city["lat"] },
                        ["country"] = (string)city["country"]
                    },
                    ["cod"] = "200",
                    ["message"] = 0,
                    ["cnt"] = count,
                    ["list"] = list
                });
            });
        }

        // q is a city name ("Madrid" or "Madrid,ES"), or "lat,lon" near one of the cities.
        static JsonNode FindCity(JsonNode data, string q)
        {
            // Only the name before the first comma is matched, so "Madrid,ES" and "Madrid,US" find
            // the same city. The real API uses the country code to choose between cities with the
            // same name.
            var parts = (q ?? "").Split(',');
            var cities = data["Cities"].AsArray();
            return cities.FirstOrDefault(c => string.Equals((string)c["name"], parts[0].Trim(), StringComparison.OrdinalIgnoreCase));
        }

        static JsonNode[] Days(JsonNode city)
        {
            return city["days"].AsArray().ToArray();
        }

        static JsonArray Conditions(JsonNode data, JsonNode day, string lang)
        {
            var condition = data["Conditions"][(string)day["c"]];
            var code = (lang ?? "en").Length >= 2 ? lang.Substring(0, 2).ToLowerInvariant() : "en";
            var description = condition["description"][code] ?? condition["description"]["en"];
            return new JsonArray(new JsonObject
            {
                ["id"] = (int)condition["id"],
                ["main"] = (string)condition["main"],
                ["description"] = (string)description,
                ["icon"] = (string)condition["icon"]
            });
        }

        // Data temperatures are in °C; "imperial" gives °F and, as in the real API, no units gives kelvin.
        static double Temp(JsonNode day, string name, string units)
        {
            var celsius = (double)day[name];
            if (units == "metric")
                return celsius;
            if (units == "imperial")
                return Math.Round(celsius * 9 / 5 + 32, 2);
            return Math.Round(celsius + 273.15, 2);
        }

        static IResult NotFound()
        {
            return Results.Json(new JsonObject { ["cod"] = "404", ["message"] = "city not found" }, statusCode: 404);
        }
    }
}
