// Stand-in for the JSONObject library the game carried: a JSON tree with the members the game
// calls. Written from the game's callers: a missing field reads as a NULL object (whose text is
// ""), the type order puts ARRAY first, as FishingPlayData's list check expects, and strings are
// printed as they are (the game escapes them itself).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.Json;

public class JSONObject
{
    public enum Type { ARRAY, OBJECT, NULL, STRING, NUMBER, BOOL }

    public Type type = Type.NULL;
    public List<JSONObject> list;
    public List<string> keys;
    public string str;
    public double n;
    public bool b;

    public JSONObject() { }

    public JSONObject(Type t)
    {
        type = t;
        if (t == Type.ARRAY || t == Type.OBJECT) list = new List<JSONObject>();
        if (t == Type.OBJECT) keys = new List<string>();
    }

    /// <summary>Parses JSON text; text that is not JSON gives a NULL object.</summary>
    public JSONObject(string text)
    {
        if (string.IsNullOrWhiteSpace(text)) return;
        try
        {
            using (JsonDocument doc = JsonDocument.Parse(text)) Copy(From(doc.RootElement));
        }
        catch (JsonException) { }
    }

    void Copy(JSONObject o) { type = o.type; list = o.list; keys = o.keys; str = o.str; n = o.n; b = o.b; }

    static JSONObject From(JsonElement e)
    {
        switch (e.ValueKind)
        {
            case JsonValueKind.Object:
                var obj = new JSONObject(Type.OBJECT);
                foreach (JsonProperty p in e.EnumerateObject()) obj.AddField(p.Name, From(p.Value));
                return obj;
            case JsonValueKind.Array:
                var arr = new JSONObject(Type.ARRAY);
                foreach (JsonElement c in e.EnumerateArray()) arr.Add(From(c));
                return arr;
            case JsonValueKind.String: return MakeString(e.GetString());
            case JsonValueKind.Number: return new JSONObject { type = Type.NUMBER, n = e.GetDouble() };
            case JsonValueKind.True: return new JSONObject { type = Type.BOOL, b = true };
            case JsonValueKind.False: return new JSONObject { type = Type.BOOL, b = false };
            default: return new JSONObject();
        }
    }

    public static JSONObject obj { get { return new JSONObject(Type.OBJECT); } }
    public static JSONObject arr { get { return new JSONObject(Type.ARRAY); } }

    public static JSONObject MakeString(string s) { return new JSONObject { type = Type.STRING, str = s ?? "" }; }
    public static JSONObject MakeValue(int i) { return new JSONObject { type = Type.NUMBER, n = i }; }
    public static JSONObject MakeValue(long l) { return new JSONObject { type = Type.NUMBER, n = l }; }

    public int Count { get { return list == null ? 0 : list.Count; } }

    /// <summary>Appends to an array (a NULL object becomes one).</summary>
    public void Add(JSONObject o)
    {
        if (type != Type.ARRAY && type != Type.OBJECT) { type = Type.ARRAY; list = new List<JSONObject>(); }
        list.Add(o ?? new JSONObject());
    }

    /// <summary>Adds a field; an object of another type becomes an object first.</summary>
    public void AddField(string name, JSONObject o)
    {
        if (type != Type.OBJECT) { type = Type.OBJECT; list = new List<JSONObject>(); keys = new List<string>(); }
        keys.Add(name);
        list.Add(o ?? new JSONObject());
    }

    public void SetField(string name, JSONObject o)
    {
        int i = keys == null ? -1 : keys.IndexOf(name);
        if (type == Type.OBJECT && i >= 0) list[i] = o ?? new JSONObject();
        else AddField(name, o);
    }

    public void SetField(string name, string s) { SetField(name, MakeString(s)); }
    public void SetField(string name, double d) { SetField(name, new JSONObject { type = Type.NUMBER, n = d }); }
    public void SetField(string name, int i) { SetField(name, MakeValue(i)); }
    public void SetField(string name, long l) { SetField(name, MakeValue(l)); }
    public void SetField(string name, bool v) { SetField(name, new JSONObject { type = Type.BOOL, b = v }); }

    /// <summary>The field's value; a missing field gives a NULL object.</summary>
    public JSONObject GetField(string name)
    {
        int i = type == Type.OBJECT ? keys.IndexOf(name) : -1;
        return i >= 0 ? list[i] : new JSONObject();
    }

    public JSONObject this[string name] { get { return GetField(name); } }
    public JSONObject this[int index] { get { return list[index]; } }

    public string asString()
    {
        switch (type)
        {
            case Type.STRING: return str;
            case Type.NUMBER: return n.ToString(CultureInfo.InvariantCulture);
            case Type.BOOL: return b ? "true" : "false";
            case Type.NULL: return "";
            default: return ToString();
        }
    }

    public int asInt() { return (int)asDouble(); }
    public float asFloat() { return (float)asDouble(); }

    public bool asBool()
    {
        if (type == Type.BOOL) return b;
        string s = asString();
        return s == "1" || string.Equals(s, "true", StringComparison.OrdinalIgnoreCase);
    }

    double asDouble()
    {
        if (type == Type.NUMBER) return n;
        if (type == Type.BOOL) return b ? 1 : 0;
        double d;
        return double.TryParse(asString(), NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
    }

    /// <summary>The JSON text; a NULL object gives "".</summary>
    public override string ToString()
    {
        if (type == Type.NULL) return "";
        var sb = new StringBuilder();
        Write(sb);
        return sb.ToString();
    }

    void Write(StringBuilder sb)
    {
        switch (type)
        {
            case Type.NULL: sb.Append("null"); break;
            case Type.BOOL: sb.Append(b ? "true" : "false"); break;
            case Type.NUMBER: sb.Append(n.ToString("R", CultureInfo.InvariantCulture)); break;
            case Type.STRING: Quote(sb, str); break;
            case Type.ARRAY:
                sb.Append('[');
                for (int i = 0; i < list.Count; i++) { if (i > 0) sb.Append(','); list[i].Write(sb); }
                sb.Append(']');
                break;
            case Type.OBJECT:
                sb.Append('{');
                for (int i = 0; i < list.Count; i++)
                {
                    if (i > 0) sb.Append(',');
                    Quote(sb, keys[i]);
                    sb.Append(':');
                    list[i].Write(sb);
                }
                sb.Append('}');
                break;
        }
    }

    /// <summary>A string goes out as it is, between quotes: the game escapes what it puts inside
    /// itself (the user-id post's inner JSON).</summary>
    static void Quote(StringBuilder sb, string s)
    {
        sb.Append('"').Append(s).Append('"');
    }
}
