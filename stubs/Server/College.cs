// Stands in for one college's database behind the REST server: its tables from seed.json, kept in memory.
using System.Text.Json.Nodes;

public class College
{
    readonly JsonObject data;

    public College(JsonObject data)
    {
        this.data = data;
    }

    public string? this[string key] => (string?)data[key];

    // The server's clock; DORRITIA_SERVER_NOW fixes it (e.g. 2025-03-10T09:10:00).
    public static DateTime Now()
    {
        var now = Environment.GetEnvironmentVariable("DORRITIA_SERVER_NOW");
        return now == null ? DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified) : DateTime.Parse(now);
    }

    public JsonArray Rows(string table)
    {
        return data[table]!.AsArray();
    }

    public IEnumerable<JsonObject> Where(string table, string field, string? value)
    {
        return Rows(table).Select(n => n!.AsObject()).Where(r => r[field]?.ToString() == value).ToList();
    }

    public JsonObject? Find(string table, string field, string? value)
    {
        return Where(table, field, value).FirstOrDefault();
    }

    // Adds a row with the next Id of its table.
    public JsonObject Add(string table, JsonObject row)
    {
        row["Id"] = Rows(table).Select(n => (int?)n!["Id"] ?? 0).DefaultIfEmpty().Max() + 1;
        Rows(table).Add(row);
        return row;
    }

    public static JsonObject Copy(JsonObject row, params string[] leave)
    {
        var copy = row.DeepClone().AsObject();
        foreach (var key in leave)
        {
            copy.Remove(key);
        }
        return copy;
    }
}
