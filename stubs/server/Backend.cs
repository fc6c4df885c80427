// Zastępuje backend systemu (stub): serwer HTTP odpowiadający klientowi WPF na POST /is-rest-route,
// POST /is-rest-route/invoice (faktura jako XML) i GET /alfresco/service/api/login (bilet Alfresco).
// Każda odpowiedź jest wyliczana z żądania i z magazynu w pamięci (Store), zasilonego z seed.json.
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace pl.com.lanvilia.merp.stubs.server;

public static class Backend
{
    /// <summary>Buduje aplikację (argumenty jak zwykle, np. --urls); każde wywołanie ma własny, świeży magazyn.</summary>
    public static WebApplication Create(string[] args)
    {
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions
        {
            Args = args,
            ContentRootPath = AppContext.BaseDirectory,
            ApplicationName = typeof(Backend).Assembly.GetName().Name,
        });
        builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
        var app = builder.Build();

        var seed = LoadSeed();
        var alfresco = seed["Alfresco"] as JObject ?? new JObject();
        string alfUser = app.Configuration["Alfresco:User"] ?? (string)alfresco["User"];
        string alfPassword = app.Configuration["Alfresco:Password"] ?? (string)alfresco["Password"];
        var server = new Server(seed);

        app.MapPost("/is-rest-route", async (HttpRequest req) =>
        {
            JObject reply;
            try { reply = server.Handle(Parse(await ReadBody(req)) as JObject ?? new JObject()); }
            catch (JsonException) { reply = Server.Failure(Server.Internal, "Nieprawidłowe żądanie (błędny JSON)."); }
            return Results.Content(reply.ToString(Formatting.None), "application/json; charset=utf-8");
        });

        app.MapPost("/is-rest-route/invoice", async (HttpRequest req) =>
        {
            JObject ask;
            try { ask = Parse(await ReadBody(req)) as JObject; } catch (JsonException) { ask = null; }
            var (status, xml) = server.InvoiceXml((string)ask?["session"]?["uuid"], Store.NumId(ask));
            return status == 200 ? Results.Content(xml, "application/xml; charset=utf-8") : Results.StatusCode(status);
        });

        // Real Alfresco checks the login against its own user store and records each ticket it
        // issues, so later calls can use that ticket. This stub compares against a single
        // configured user and password, refuses every login when no user is configured, and keeps
        // no record of the tickets it hands out.
        app.MapGet("/alfresco/service/api/login", (string u, string pw) =>
            u == alfUser && pw == alfPassword && alfUser != null
                ? Results.Content("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<ticket>TICKET_" + Guid.NewGuid().ToString("N")
                                  + "</ticket>", "text/xml; charset=utf-8")
                : Results.StatusCode(403));
        return app;
    }

    static async Task<string> ReadBody(HttpRequest req)
    {
        using var reader = new StreamReader(req.Body, Encoding.UTF8);
        return await reader.ReadToEndAsync();
    }

    /// <summary>JSON bez zamiany napisów-dat na DateTime (daty klienta wracają tak, jak przyszły).</summary>
    public static JToken Parse(string json)
    {
        using var reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None };
        return JToken.ReadFrom(reader);
    }

    static JObject LoadSeed()
    {
        foreach (var dir in new[] { AppContext.BaseDirectory, Path.GetDirectoryName(typeof(Backend).Assembly.Location) })
        {
            var path = Path.Combine(dir ?? ".", "seed.json");
            if (File.Exists(path)) return (JObject)Parse(File.ReadAllText(path));
        }
        throw new FileNotFoundException("Brak pliku seed.json obok serwera.", "seed.json");
    }
}

/// <summary>Logika backendu: sesje, operacje podstawowe, numeracja, stany magazynowe, grupy transakcji.</summary>
sealed class Server
{
    sealed class Group
    {
        public string Session;
        public DateTime Touched = DateTime.UtcNow;
        public readonly Dictionary<long, Store.Entry> Log = new();
        public readonly JArray Steps = new();
    }

    public const string Internal = "coreFailureCode.internal";
    static readonly TimeSpan GroupTimeout = TimeSpan.FromMinutes(10);

    readonly object gate = new();
    readonly Store store = new();
    readonly Dictionary<string, long> sessions = new();      // uuid sesji → id obiektu sesji
    readonly Dictionary<string, Group> groups = new();        // uuid grupy → grupa

    public Server(JObject seed)
    {
        foreach (var p in seed.Properties())
            if (p.Value is JArray list)
                foreach (var o in list.OfType<JObject>())
                    store.Create(o, p.Name, Store.NumId(o));
    }

    static JObject Op(string id) => new() { ["id"] = id };
    static string Id(JToken t) => t is JObject o ? (string)o["id"] : t?.Type == JTokenType.String ? (string)t : null;
    static JObject Reply(string op, JToken body) => new() { ["headers"] = new JObject { ["operation"] = Op(op) }, ["body"] = body };
    static JObject Basic(string op, string type, JToken payload) =>
        Reply(op, new JObject { ["entityType"] = Op(type), ["payload"] = payload });
    public static JObject Failure(string code, string message) =>
        Reply("coreOperation.handleFailure", new JObject { ["code"] = Op(code), ["message"] = message });
    static bool IsFailure(JObject reply) => Id(reply["headers"]?["operation"]) == "coreOperation.handleFailure";

    public JObject Handle(JObject req)
    {
        var headers = req["headers"] as JObject ?? new JObject();
        var op = Id(headers["operation"]);
        var body = req["body"];
        lock (gate)
        {
            foreach (var (g, grp) in groups.Where(x => DateTime.UtcNow - x.Value.Touched > GroupTimeout).ToList())
                Rollback(g);
            if (op == "authOperation.logIn") return LogIn(body);

            var session = (string)headers["session"]?["uuid"];
            if (session == null || !sessions.ContainsKey(session))
                return Failure("authFailureCode.sessionNotExists", "Sesja nie istnieje. Zaloguj się ponownie.");
            if (op == "coreOperation.beginTransactionGroup") return Begin(session);
            if (op == "coreOperation.commitTransactionGroup")
                return Commit((string)body?["uuid"] ?? (string)headers["transactionGroup"]?["uuid"]);

            var gid = (string)headers["transactionGroup"]?["uuid"];
            if (gid == null) return BasicOp(op, body);
            if (!groups.TryGetValue(gid, out var group))
                return Failure(Internal, "Grupa transakcji nie istnieje albo została wycofana.");
            store.UndoLog = group.Log;
            JObject reply;
            try { reply = BasicOp(op, body); } finally { store.UndoLog = null; }
            if (IsFailure(reply)) { Rollback(gid); return reply; }
            group.Steps.Add(reply.DeepClone());
            group.Touched = DateTime.UtcNow;
            reply["headers"]["transactionGroup"] = new JObject { ["uuid"] = gid };
            reply["headers"]["transaction"] = new JObject { ["uuid"] = Guid.NewGuid().ToString() };
            return reply;
        }
    }

    JObject LogIn(JToken body)
    {
        string login = (string)body?["login"], password = (string)body?["password"];
        var user = store.IdsOf("coreEntityType.user").FirstOrDefault(id =>
        {
            var u = store.Get(id).Obj;
            return login != null && (string)u["login"] == login
                && string.Equals((string)u["password"], password, StringComparison.OrdinalIgnoreCase);
        });
        if (user == 0) return Failure("authFailureCode.loginFailed", "Nieprawidłowy login lub hasło.");
        var uuid = Guid.NewGuid().ToString();
        var sid = store.Create(new JObject
        {
            ["uuid"] = uuid,
            ["creationTime"] = DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ss.fffK"),
            ["user"] = Store.Ref(user),
        }, "authEntityType.session");
        sessions[uuid] = sid;
        return Basic("coreOperation.basic.handleEntity", "authEntityType.session", store.Expand(sid));
    }

    JObject Begin(string session)
    {
        foreach (var old in groups.Where(x => x.Value.Session == session).Select(x => x.Key).ToList())
            Rollback(old);   // nowa grupa tej samej sesji: poprzednia nie zostanie już zatwierdzona
        var gid = Guid.NewGuid().ToString();
        groups[gid] = new Group { Session = session };
        var reply = Reply("coreOperation.handleTransactionGroup", new JObject { ["uuid"] = gid });
        reply["headers"]["transactionGroup"] = new JObject { ["uuid"] = gid };
        reply["headers"]["transaction"] = new JObject { ["uuid"] = Guid.NewGuid().ToString() };
        return reply;
    }

    JObject Commit(string gid)
    {
        if (gid == null || !groups.Remove(gid, out var group))
            return Failure(Internal, "Grupa transakcji nie istnieje albo została wycofana.");
        return Reply("coreOperation.handleCommitResult", group.Steps);
    }

    void Rollback(string gid)
    {
        if (groups.Remove(gid, out var group)) store.Undo(group.Log);
    }

    JObject BasicOp(string op, JToken body)
    {
        var type = Id(body?["entityType"]);
        var payload = body?["payload"];
        if (op == null || !op.StartsWith("coreOperation.basic.")) return Failure(Internal, $"Nieobsługiwana operacja: {op ?? "(brak)"}.");
        if (type == null) return Failure(Internal, $"Brak typu obiektu (entityType) w operacji {op}.");
        try
        {
            switch (op)
            {
                case "coreOperation.basic.giveMeEntities":
                {
                    // role użytkownika (userRoles) są dostępne także pod id samego użytkownika (profil zalogowanego)
                    if (type == "authEntityType.userRoles" && Store.NumId(payload) is long uid && store.Get(uid)?.Type == "coreEntityType.user")
                        payload = new JObject { ["user"] = Store.Ref(uid) };
                    var all = type == "warehouseEntityType.stock" ? Stock() : store.IdsOf(type).Select(store.Expand);
                    return Basic("coreOperation.basic.handleEntities", type,
                        new JArray(all.Where(x => Store.Match(payload as JObject, x))));
                }
                case "coreOperation.basic.giveMeEntity":
                {
                    if (Known(payload) is not long id) return NotFound(payload);
                    store.SetType(id, type);
                    return Basic("coreOperation.basic.handleEntity", type, store.Expand(id));
                }
                case "coreOperation.basic.createEntity":
                {
                    if (payload is not JObject o) return Failure(Internal, "Brak danych obiektu do zapisania.");
                    var id = store.Create(o, type);
                    if (type is "registryEntityType.invoice" or "warehouseEntityType.warehouseDocument") Number(id, type);
                    if (type == "registryEntityType.payment") Paid(store.Get(id).Obj["invoice"]);
                    return Basic("coreOperation.basic.handleEntity", type, store.Expand(id));
                }
                case "coreOperation.basic.changeEntity":
                {
                    if (Known(payload) is not long id) return NotFound(payload);
                    store.Change(id, (JObject)payload);
                    store.SetType(id, type);
                    return Basic("coreOperation.basic.handleEntity", type, store.Expand(id));
                }
                case "coreOperation.basic.removeEntity":
                {
                    if (Known(payload) is not long id) return NotFound(payload);
                    store.Delete(id);
                    return Basic("coreOperation.basic.entityRemoved", type, id);
                }
                case "coreOperation.basic.removeEntityValues":
                {
                    if (Known(payload) is not long id) return NotFound(payload);
                    store.RemoveValues(id, (JObject)payload);
                    return Basic("coreOperation.basic.entityRemoved", type, id);
                }
                default:
                    return Failure(Internal, $"Nieobsługiwana operacja: {op ?? "(brak)"}.");
            }
        }
        catch (Exception e) when (e is InvalidCastException or FormatException or OverflowException or ArgumentException)
        {
            return Failure(Internal, "Nieprawidłowe dane żądania: " + e.Message);
        }
    }

    /// <summary>Id istniejącego obiektu z ładunku: gołej liczby albo obiektu {"id":n}.</summary>
    long? Known(JToken payload)
    {
        long? id = payload?.Type == JTokenType.Integer ? (long)payload : Store.NumId(payload);
        return id != null && store.Has(id.Value) ? id : null;
    }

    static JObject NotFound(JToken payload) =>
        Failure(Internal, $"Nie znaleziono obiektu o identyfikatorze {(payload is JObject o ? o["id"] : payload)?.ToString(Formatting.None) ?? "(brak)"}.");

    /// <summary>Numeracja: podnosi licznik kodu definicji numeracji za miesiąc i rok księgowy dokumentu.</summary>
    void Number(long id, string type)
    {
        var doc = store.Expand(id);
        var docType = type == "registryEntityType.invoice" ? doc["invoiceType"] : doc["warehouseDocumentType"];
        var def = docType?["numberDefinition"] as JObject ?? new JObject();
        var code = (string)def["code"]
                   ?? (type == "registryEntityType.invoice"
                       ? (Id(docType?["invoiceKind"]) == "registryInvoiceKind.fk" ? "FK" : "FV")
                       : ((string)docType?["code"])?.ToUpperInvariant() ?? "MAG");
        long month = (long?)doc["accountingMonth"] ?? DateTime.Now.Month, year = (long?)doc["accountingYear"] ?? DateTime.Now.Year;

        var counter = store.IdsOf("coreEntityType.counter").Select(c => (id: c, o: store.Get(c).Obj)).FirstOrDefault(c =>
            (string)c.o["code"] == code && (long?)c.o["month"] == month && (long?)c.o["year"] == year);
        long n = ((long?)counter.o?["number"] ?? 0) + 1;
        if (counter.o != null) store.Change(counter.id, new JObject { ["number"] = n });
        else store.Create(new JObject { ["code"] = code, ["month"] = month, ["year"] = year, ["number"] = n }, "coreEntityType.counter");

        var patch = new JObject { ["counterValue"] = n };
        if (string.IsNullOrEmpty((string)doc["number"]))
            patch["number"] = $"{def["prefix"]}{n}{(string)def["firstSeparator"] ?? "/"}{month}{(string)def["secondSeparator"] ?? "/"}{year}{def["postfix"]}";
        store.Change(id, patch);
    }

    /// <summary>Zapłacono (paymentValue faktury): suma kwot zapisanych wpłat (registryEntityType.payment) tej faktury.</summary>
    void Paid(JToken invoice)
    {
        if (Store.NumId(invoice) is not long inv || store.Get(inv).Type != "registryEntityType.invoice") return;
        var paid = store.IdsOf("registryEntityType.payment").Select(p => store.Get(p).Obj)
            .Where(p => Store.NumId(p["invoice"]) == inv).Sum(p => (long?)p["amount"] ?? 0);
        store.Change(inv, new JObject { ["paymentValue"] = paid });
    }

    /// <summary>Stany magazynowe wyliczane z zapisanych dokumentów magazynowych (przychód +, rozchód −, MM przenosi).</summary>
    IEnumerable<JObject> Stock()
    {
        var rows = new Dictionary<(long, long), JObject>();
        foreach (var doc in store.IdsOf("warehouseEntityType.warehouseDocument").Select(store.Expand))
        {
            var dt = doc["warehouseDocumentType"];
            var effects = new List<(JToken warehouse, int sign)>();
            switch (Id(dt?["warehouseDocumentKind"]))
            {
                case "warehouseWarehouseDocumentKind.pz" or "warehouseWarehouseDocumentKind.pw":
                    effects.Add((doc["sourceWarehouse"], 1)); break;
                case "warehouseWarehouseDocumentKind.wz" or "warehouseWarehouseDocumentKind.rw":
                    effects.Add((doc["sourceWarehouse"], -1)); break;
                case "warehouseWarehouseDocumentKind.mm":
                    effects.Add((doc["sourceWarehouse"], -1));
                    effects.Add((doc["destinationWarehouse"], 1)); break;
                default:
                    var m = (long?)dt?["multiplier"] ?? ((bool?)dt?["isMinus"] == true ? -1 : 0);
                    if (m != 0) effects.Add((doc["sourceWarehouse"], Math.Sign(m)));
                    break;
            }
            foreach (var spec in (doc["warehouseDocumentSpecifications"] as JArray ?? new JArray()).OfType<JObject>())
            {
                long amount = (long?)spec["amount"] ?? 0;
                var last = (spec["warehouseDocumentPositions"] as JArray ?? new JArray()).OfType<JObject>()
                    .OrderBy(p => (long?)p["id"] ?? 0).LastOrDefault();
                long value = (long?)last?["buyPrice"] ?? 0;
                foreach (var (warehouse, sign) in effects)
                {
                    if (Store.NumId(warehouse) is not long w || Store.NumId(spec["goods"]) is not long g) continue;
                    if (!rows.TryGetValue((w, g), out var row))
                        rows[(w, g)] = row = new JObject
                        {
                            ["warehouse"] = warehouse.DeepClone(), ["goods"] = spec["goods"].DeepClone(),
                            ["revenues"] = 0L, ["expenditures"] = 0L, ["incoming"] = 0L, ["lock"] = 0L,
                            ["priceVersionStocks"] = new JArray(),
                        };
                    var versions = (JArray)row["priceVersionStocks"];
                    if (sign > 0)
                    {
                        row["revenues"] = (long)row["revenues"] + amount;
                        versions.Add(new JObject
                        {
                            ["order"] = versions.Count + 1L, ["state"] = amount,
                            ["buyNetPrice"] = amount != 0 ? value / amount : 0L,
                        });
                        continue;
                    }
                    row["expenditures"] = (long)row["expenditures"] + amount;
                    long left = amount;                                    // rozchód wg FIFO
                    foreach (var v in versions.OfType<JObject>().Where(v => (long)v["state"] > 0))
                    {
                        long take = Math.Min(left, (long)v["state"]);
                        v["state"] = (long)v["state"] - take;
                        left -= take;
                    }
                    if (left != 0)
                        versions.Add(new JObject { ["order"] = versions.Count + 1L, ["state"] = -left, ["buyNetPrice"] = 0L });
                }
            }
        }
        return rows.Values;
    }

    /// <summary>Faktura (rozwinięta) jako XML: 403 dla nieznanej sesji, 404 dla nieznanej faktury.</summary>
    public (int, string) InvoiceXml(string session, long? id)
    {
        lock (gate)
        {
            if (session == null || !sessions.ContainsKey(session)) return (403, null);
            if (id == null || store.Get(id.Value)?.Type != "registryEntityType.invoice") return (404, null);
            var doc = JsonConvert.DeserializeXNode(store.Expand(id.Value).ToString(Formatting.None), "invoice");
            return (200, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" + doc);
        }
    }
}
