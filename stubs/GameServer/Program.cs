// Stand-in for the game's web server (PHP pages under /cp/, the login and register pages at the
// root, plus the bare host used as the online check). Everything lives in memory and is lost on
// exit. Routes match by PATH only, so the scripts can reach it through
// http_proxy=http://127.0.0.1:PORT whatever host they name.
// Query parameter names are matched case-sensitively, as PHP's $_GET does.
// Start: dotnet run --project stubs/GameServer -- --urls http://127.0.0.1:5080
using System.Globalization;

var builder = WebApplication.CreateBuilder(args);
if (string.IsNullOrEmpty(builder.Configuration["urls"]))
    builder.WebHost.UseUrls("http://127.0.0.1:5080");
var app = builder.Build();

var inv = CultureInfo.InvariantCulture;
var gate = new object();
var accounts = new Dictionary<string, Account>(StringComparer.Ordinal);   // by user name
var chat = new List<string>();                                           // "user: text", oldest first
var scores = new Dictionary<string, long>(StringComparer.Ordinal);       // best score per name
string updateMessage = app.Configuration["UpdateMessage"] ?? "Welcome back! (local test server)";
const int ChatKeep = 30;

// A query parameter by its exact (case-sensitive) name; null when absent.
static string? Arg(HttpRequest r, string name) =>
    r.Query.Keys.Any(k => k == name) ? r.Query[name].ToString() : null;
static IResult Text(string s, int status = 200) => Results.Text(s, "text/plain; charset=utf-8", null, status);

// Online check (playerlogindetails.checkOnline only looks for a transport/HTTP error).
app.MapGet("/", () => Text("online"));

// News line shown on the login screen (HSController.getUpdateText).
app.MapGet("/cp/updateMessege.php", () => Text(updateMessage));

// HSController.addScoreUrl: ?myusername=&mypassword=
app.MapGet("/checklogin.php", (HttpRequest r) =>
{
    string? u = Arg(r, "myusername"), p = Arg(r, "mypassword");
    lock (gate)
        return Text(u != null && p != null && accounts.TryGetValue(u, out var a) && a.Password == p
            ? "Login Successful" : "Login failed - Wrong user or password");
});

// HSController.regUrl: ?myusername=&mypassword=&myemail=  -> "Success" / "ERROR" (taken or unusable)
app.MapGet("/upload.php", (HttpRequest r) =>
{
    string? u = Arg(r, "myusername"), p = Arg(r, "mypassword"), e = Arg(r, "myemail");
    if (string.IsNullOrWhiteSpace(u) || u.IndexOfAny(['|', '\n', '\r']) >= 0 || p == null) return Text("ERROR");
    lock (gate)
    {
        if (accounts.ContainsKey(u)) return Text("ERROR");
        accounts[u] = new Account(accounts.Count + 1, u, p, e ?? "");
        return Text("Success");
    }
});

// playerlogindetails.getData: ?myusername=  -> 15 fields joined by '|', no trailing '|'.
// Unknown user -> empty reply (as a PHP page finding no row); the script shows an error.
app.MapGet("/cp/admin.php", (HttpRequest r) =>
{
    string? u = Arg(r, "myusername");
    lock (gate)
    {
        if (u == null || !accounts.TryGetValue(u, out var a)) return Text("");
        return Text(string.Join("|", new object[] { a.Id, a.User, a.Level, a.Gold, a.Exp, a.MaxExp, a.Health,
            a.MaxHealth, a.Ammo, a.MaxAmmo, a.PosX, a.PosY, a.PosZ, a.IsPro, a.QRevives }
            .Select(v => Convert.ToString(v, inv))));
    }
});

// dataupdate.save: ?id=&mygold=&mylevel=&myexp=&myexpmax=&myhealth=&myhealthmax=&myammo=&myammomax=
//                   &myposx=&myposy=&myposz=&isPro=&qrevives=
app.MapGet("/cp/save.php", (HttpRequest r) =>
{
    string[] ints = ["mygold", "mylevel", "myexp", "myexpmax", "myhealth", "myhealthmax", "myammo", "myammomax", "isPro", "qrevives"];
    string[] floats = ["myposx", "myposy", "myposz"];
    var iv = new Dictionary<string, int>();
    var fv = new Dictionary<string, float>();
    if (!int.TryParse(Arg(r, "id"), NumberStyles.Integer, inv, out int id)) return Text("ERROR: bad id", 400);
    foreach (var n in ints)
        if (int.TryParse(Arg(r, n), NumberStyles.Integer, inv, out int v)) iv[n] = v; else return Text("ERROR: bad " + n, 400);
    foreach (var n in floats)   // the client formats with its current culture: accept ',' as decimal mark too
        if (float.TryParse(Arg(r, n)?.Replace(',', '.'), NumberStyles.Float, inv, out float v)) fv[n] = v; else return Text("ERROR: bad " + n, 400);
    lock (gate)
    {
        var a = accounts.Values.FirstOrDefault(x => x.Id == id);
        if (a == null) return Text("0 records UPDATED successfully");
        (a.Gold, a.Level, a.Exp, a.MaxExp) = (iv["mygold"], iv["mylevel"], iv["myexp"], iv["myexpmax"]);
        (a.Health, a.MaxHealth, a.Ammo, a.MaxAmmo) = (iv["myhealth"], iv["myhealthmax"], iv["myammo"], iv["myammomax"]);
        (a.PosX, a.PosY, a.PosZ, a.IsPro, a.QRevives) = (fv["myposx"], fv["myposy"], fv["myposz"], iv["isPro"], iv["qrevives"]);
        return Text("1 records UPDATED successfully");
    }
});

// globalChat.updateChatBox: all kept messages joined by '|' (the script shows one per line).
app.MapGet("/cp/getMessages.php", () => { lock (gate) return Text(string.Join("|", chat)); });

// globalChat.postMessage: ?ID=&MYUSERNAME=&MESSEGE=  (reply only logged by the script)
app.MapGet("/cp/sendMessege.php", (HttpRequest r) =>
{
    string? id = Arg(r, "ID"), u = Arg(r, "MYUSERNAME"), m = Arg(r, "MESSEGE");
    if (id == null || string.IsNullOrEmpty(u) || string.IsNullOrWhiteSpace(m)) return Text("ERROR");
    lock (gate)
    {
        chat.Add(u + ": " + m);
        if (chat.Count > ChatKeep) chat.RemoveAt(0);
    }
    return Text("1");
});

// High scores: ?name=&score= keeps the best score per name.
app.MapGet("/cp/addHighscore.php", (HttpRequest r) =>
{
    string? n = Arg(r, "name");
    if (string.IsNullOrEmpty(n) || n.IndexOfAny(['|', '\n', '\r']) >= 0
        || !long.TryParse(Arg(r, "score"), NumberStyles.Integer, inv, out long s)) return Text("ERROR", 400);
    lock (gate) scores[n] = scores.TryGetValue(n, out long old) ? Math.Max(old, s) : s;
    return Text("1");
});

// Top 10 as "name|score" lines joined by "\n", best first (ties by name).
app.MapGet("/cp/getHighscores.php", () =>
{
    lock (gate)
        return Text(string.Join("\n", scores.OrderByDescending(kv => kv.Value).ThenBy(kv => kv.Key, StringComparer.Ordinal)
            .Take(10).Select(kv => kv.Key + "|" + kv.Value.ToString(inv))));
});

app.Run();

// New accounts start with the guest profile of playerlogindetails.getData.
class Account(int id, string user, string password, string email)
{
    public int Id = id;
    public string User = user, Password = password, Email = email;
    public int Level = 1, Gold = 1500, Exp = 1, MaxExp = 100, Health = 250, MaxHealth = 250, Ammo = 1000, MaxAmmo = 1000;
    public float PosX = -10, PosY = 10, PosZ = -13;
    public int IsPro = 0, QRevives = 2;
}
