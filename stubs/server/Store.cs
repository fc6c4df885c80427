// Zastępuje backend systemu (stub): magazyn obiektów w pamięci.
// Każdy obiekt (także zagnieżdżony: adres, pozycja faktury, specyfikacja dokumentu...) ma jedno id
// z jednej sekwencji. Obiekty trzymane są "spłaszczone": zagnieżdżony obiekt z liczbowym id to
// referencja {"id":n}, rozwijana przy odczycie. Wyliczenia {"id":"tekst"} są wartościami.
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace pl.com.lanvilia.merp.stubs.server;

public sealed class Store
{
    public sealed record Entry(string Type, JObject Obj);

    readonly Dictionary<long, Entry> items = new();
    long seq;

    /// <summary>Dziennik wycofania bieżącego kroku grupy transakcji: id → stan sprzed grupy (null = nie istniał).</summary>
    public Dictionary<long, Entry> UndoLog;

    // Typ nadawany nowym obiektom zagnieżdżonym, po nazwie pola (aby dało się je potem wyszukać po typie).
    static readonly Dictionary<string, string> FieldTypes = new()
    {
        ["addresses"] = "coreEntityType.address",
        ["address"] = "coreEntityType.address",
        ["person"] = "coreEntityType.person",
        ["prices"] = "coreEntityType.price",
        ["bankAccount"] = "crmEntityType.bankAccount",
        ["warehouseDocuments"] = "warehouseEntityType.warehouseDocument",
        ["warehouseDocumentSpecifications"] = "warehouseEntityType.warehouseDocumentSpecification",
        ["warehouseDocumentPositions"] = "warehouseEntityType.warehouseDocumentPosition",
        ["invoiceSpecifications"] = "registryEntityType.invoiceSpecification",
    };

    public bool Has(long id) => items.ContainsKey(id);
    public Entry Get(long id) => items.TryGetValue(id, out var e) ? e : null;
    public IEnumerable<long> IdsOf(string type) => items.Where(p => p.Value.Type == type).Select(p => p.Key).OrderBy(i => i).ToList();

    public static long? NumId(JToken t) =>
        t is JObject o && o["id"] is JValue v && v.Type == JTokenType.Integer ? Convert.ToInt64(v.Value, CultureInfo.InvariantCulture) : null;
    public static bool IsEnum(JToken t) => t is JObject o && o["id"]?.Type == JTokenType.String;
    public static JObject Ref(long id) => new() { ["id"] = id };
    static bool Skip(JProperty p) => p.Value.Type == JTokenType.Null || char.IsUpper(p.Name[0]);

    void Put(long id, string type, JObject obj)
    {
        if (UndoLog != null && !UndoLog.ContainsKey(id)) UndoLog[id] = Get(id);
        items[id] = new Entry(type, obj);
        if (id > seq) seq = id;
    }

    public void Delete(long id)
    {
        if (UndoLog != null && !UndoLog.ContainsKey(id)) UndoLog[id] = Get(id);
        items.Remove(id);
    }

    public void Undo(Dictionary<long, Entry> log)
    {
        foreach (var (id, old) in log)
            if (old == null) items.Remove(id); else items[id] = old;
    }

    public void SetType(long id, string type)
    {
        var e = Get(id);
        if (e != null && e.Type == null && type != null) Put(id, type, e.Obj);
    }

    /// <summary>Zapisuje nowy obiekt (z nowym id albo z podanym) wraz z nowymi obiektami zagnieżdżonymi.</summary>
    public long Create(JObject src, string type, long? forcedId = null)
    {
        long id = forcedId ?? ++seq;
        if (id > seq) seq = id;
        var flat = new JObject { ["id"] = id };
        foreach (var p in src.Properties())
            if (p.Name != "id" && !Skip(p)) flat[p.Name] = Ingest(p.Value, p.Name, update: false);
        Put(id, type, flat);
        return id;
    }

    /// <summary>Zmiana częściowa: zmienia tylko pola obecne i niepuste; zagnieżdżone obiekty z id zmienia częściowo.</summary>
    public void Change(long id, JObject patch)
    {
        var e = Get(id);
        var obj = (JObject)e.Obj.DeepClone();
        foreach (var p in patch.Properties())
            if (p.Name != "id" && !Skip(p)) obj[p.Name] = Ingest(p.Value, p.Name, update: true);
        Put(id, e.Type, obj);
    }

    /// <summary>Usuwa z pól-tablic obiektu elementy o podanych id (removeEntityValues).</summary>
    public void RemoveValues(long id, JObject values)
    {
        var obj = (JObject)Get(id).Obj.DeepClone();
        foreach (var p in values.Properties())
        {
            if (p.Value is not JArray gone || obj[p.Name] is not JArray arr) continue;
            var ids = gone.Select(NumId).Where(i => i != null).ToHashSet();
            obj[p.Name] = new JArray(arr.Where(x => !ids.Contains(NumId(x))));
        }
        Put(id, Get(id).Type, obj);
    }

    JToken Ingest(JToken v, string field, bool update)
    {
        switch (v)
        {
            case JObject o when IsEnum(o):
                return o.DeepClone();
            case JObject o:
                var rid = NumId(o);
                if (rid != null && Has(rid.Value))
                {
                    if (update) Change(rid.Value, o);
                    return Ref(rid.Value);
                }
                return Ref(Create(o, FieldTypes.GetValueOrDefault(field), rid));
            case JArray a:
                return new JArray(a.Where(x => x.Type != JTokenType.Null).Select(x => Ingest(x, field, update)));
            default:
                return v.DeepClone();
        }
    }

    /// <summary>Obiekt z rozwiniętymi referencjami (rekurencyjnie, z ochroną przed cyklami).</summary>
    public JObject Expand(long id) => ExpandObj(items[id].Obj, new HashSet<long> { id }, 0);

    JObject ExpandObj(JObject flat, HashSet<long> path, int depth)
    {
        var r = new JObject();
        foreach (var p in flat.Properties())
        {
            var v = ExpandValue(p.Value, path, depth);
            if (v != null) r[p.Name] = v;
        }
        return r;
    }

    JToken ExpandValue(JToken v, HashSet<long> path, int depth)
    {
        switch (v)
        {
            case JObject o when NumId(o) is long rid:
                if (!items.TryGetValue(rid, out var e)) return null;      // usunięty: znika z odpowiedzi
                if (depth > 16 || !path.Add(rid)) return Ref(rid);
                var r = ExpandObj(e.Obj, path, depth + 1);
                path.Remove(rid);
                return r;
            case JArray a:
                return new JArray(a.Select(x => ExpandValue(x, path, depth)).Where(x => x != null));
            default:
                return v.DeepClone();
        }
    }

    /// <summary>Zapytanie przez przykład: każde niepuste pole filtra musi pasować.</summary>
    public static bool Match(JToken filter, JToken cand, bool top = true)
    {
        switch (filter)
        {
            case null:
                return true;
            case JObject f:
                if (IsEnum(f)) return EnumId(cand) == (string)f["id"];
                if (!top && NumId(f) is long fid) return NumId(cand) == fid;   // zagnieżdżony obiekt z id: po id
                var props = f.Properties().Where(p => !Skip(p) && p.Value.Type != JTokenType.Array
                    && !(p.Value.Type == JTokenType.String && (string)p.Value == "")).ToList();
                if (props.Count == 0) return true;
                if (cand is not JObject c) return false;
                return props.All(p => c[p.Name] is JToken cv && cv.Type != JTokenType.Null && Match(p.Value, cv, false));
            case JValue fv when fv.Type == JTokenType.Null:
                return true;
            case JValue fv when fv.Type == JTokenType.String:
                return (cand is JObject ? EnumId(cand) : cand.Type == JTokenType.String ? (string)cand : null) == (string)fv;
            case JValue fv when fv.Type is JTokenType.Integer or JTokenType.Float:
                return cand is JValue cv2 && cv2.Type is JTokenType.Integer or JTokenType.Float && Num(fv) == Num(cv2);
            case JValue fv:
                return cand is JValue cv3 && JToken.DeepEquals(fv, cv3);
            default:
                return true;
        }
    }

    static string EnumId(JToken t) => t is JObject o ? o["id"]?.Type == JTokenType.String ? (string)o["id"] : null
        : t?.Type == JTokenType.String ? (string)t : null;
    static decimal Num(JValue v) => decimal.Parse(v.ToString(Formatting.None), NumberStyles.Float, CultureInfo.InvariantCulture);
}
