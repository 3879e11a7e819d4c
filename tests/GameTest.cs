using System;
using System.IO;
using System.Net;
using Mono.Data.Sqlite;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Each test runs on the host's scenes with a fresh persistentDataPath (a first launch) and the
/// log captured.
public abstract class GameTest : IDisposable
{
    protected readonly string persistent = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid());
    protected readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;
    static StandInServer timeServer;

    /// A WeChat user profile for WECHAT_USER.
    protected const string Profile = "{\"unionid\":\"u1234\",\"nickname\":\"O'Neil\",\"headimgurl\":\"http://h/1\",\"openid\":\"o\",\"country\":\"CN\",\"province\":\"\",\"city\":\"\",\"sex\":1,\"language\":\"zh\",\"privilege\":[]}";

    protected GameTest()
    {
        Console.SetOut(log);
        Scenes.Setup(persistent);
        Environment.SetEnvironmentVariable("WECHAT_USER", null);
        NoNetwork();
    }

    public void Dispose()
    {
        Host.Setup(RuntimePlatform.Android, "", "", 1080, 1920);
        Console.SetOut(console);
        Directory.Delete(persistent, true);
    }

    /// Points the web requests at the network-time stand-in, as http_proxy does for ./play.
    protected static void NetworkTime()
    {
        if (timeServer == null) timeServer = StandInServer.Time(18081);
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:18081");
    }

    protected static void NoNetwork() { WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1"); }

    protected static GameObject Find(string path) { return Program.Find(path); }

    protected static T Get<T>(string path) { return Find(path).GetComponent<T>(); }

    protected static string Sprite(string path) { return Get<UnityEngine.UI.Image>(path).sprite.name; }

    protected static void Load(string scene)
    {
        Host.LoadScene(scene);
        Host.Frame();
    }

    /// Reads one value from the device's database.
    protected string Db(string query)
    {
        using (SqliteConnection c = new SqliteConnection("URI=file:" + persistent + "/DB.db"))
        {
            c.Open();
            using (SqliteCommand cmd = new SqliteCommand(query, c)) return Convert.ToString(cmd.ExecuteScalar());
        }
    }

    protected string ShanHaiGo(string column, int id) { return Db("SELECT " + column + " FROM ShanHaiGo WHERE ID = '" + id + "'"); }

    /// Changes the device's database, copying the bundled one first on a first launch.
    protected void Exec(string query)
    {
        if (!File.Exists(persistent + "/DB.db"))
        {
            OperatingDB.instance.CreateDataBase();
            OperatingDB.instance.db.CloseSqlConnection();
        }
        using (SqliteConnection c = new SqliteConnection("URI=file:" + persistent + "/DB.db"))
        {
            c.Open();
            using (SqliteCommand cmd = new SqliteCommand(query, c)) cmd.ExecuteNonQuery();
        }
    }
}
