// Stands in for the game server: a TCP server on 127.0.0.1 speaking the game's protocol, one JSON object a line
// (request {"cmd": id, ...fields}, reply {"sc": 0 or an error code, ...}), keeping one player's state in memory.
// Error codes: 1 unknown command or bad request, 2 already done, 3 condition not met, 4 not enough currency,
// 5 not found, 1050 account bound to another uid, 1051 this uid already has an account of that type.
// Its clock is unix time at start plus the game time (UnityEngine.Time.time), so it agrees with the game's clock.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LitJson;

public class GameServer
{
    public JsonData State;
    public int Port;
    /// <summary>Every request handled, in order (tests check what was sent).</summary>
    public List<JsonData> Requests = new List<JsonData>();

    static readonly string[] ServerOnlyKeys = { "accounts", "players", "shareReward" };
    TcpListener listener;
    List<TcpClient> clients = new List<TcpClient>();
    long startTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds();

    public GameServer(int port, string dataFile)
    {
        Port = port;
        State = JsonMapper.ToObject(File.ReadAllText(dataFile));
        // Activities may give "endIn" seconds instead of an end time.
        foreach (JsonData act in Items(State, "activities"))
        {
            if (act.ContainsKey("endIn"))
            {
                act["endTime"] = N(Now + Num(act["endIn"]));
                act.Remove("endIn");
            }
        }
    }

    public long Now
    {
        get { return startTime + (long)UnityEngine.Time.time; }
    }

    public void Start()
    {
        listener = new TcpListener(IPAddress.Loopback, Port);
        listener.Start();
        Port = ((IPEndPoint)listener.LocalEndpoint).Port;
        new Thread(AcceptLoop) { IsBackground = true }.Start();
    }

    public void Stop()
    {
        listener.Stop();
        lock (clients)
        {
            foreach (TcpClient c in clients)
                c.Close();
            clients.Clear();
        }
    }

    void AcceptLoop()
    {
        try
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                lock (clients)
                {
                    clients.Add(client);
                }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }
        catch (Exception)
        {
            // The listener was stopped.
        }
    }

    void Serve(TcpClient client)
    {
        try
        {
            NetworkStream stream = client.GetStream();
            StreamReader reader = new StreamReader(stream, new UTF8Encoding(false));
            StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true };
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                if (line.Trim().Length > 0)
                    writer.WriteLine(Handle(line));
            }
        }
        catch (Exception)
        {
            // The client went away or the server stopped.
        }
        client.Close();
        lock (clients)
        {
            clients.Remove(client);
        }
    }

    /// <summary>Answers one request line with one reply line.</summary>
    public string Handle(string line)
    {
        JsonData reply = new JsonData();
        reply.SetJsonType(JsonType.Object);
        lock (this)
        {
            try
            {
                JsonData req = JsonMapper.ToObject(line);
                Requests.Add(req);
                int cmd = (int)Num(req["cmd"]);
                reply["cmd"] = cmd;
                SettleResearch(State);
                reply["sc"] = Dispatch(cmd, req, reply);
            }
            catch (Exception e)
            {
                Console.WriteLine("GameServer: " + e.Message);
                reply["sc"] = 1;
            }
        }
        return reply.ToJson();
    }

    int Dispatch(int cmd, JsonData req, JsonData reply)
    {
        switch (cmd)
        {
            case NetProtocol.ON_LOAD_DATA: return LoadData(reply);
            case NetProtocol.ON_DAILY_RECV: return DailyReward((int)Num(Field(req, "id")), reply);
            case NetProtocol.ON_THIRD_ACCOUNT_BINDING: return Bind(Str(Field(req, "uid")), Str(Field(req, "account")), (int)Num(Field(req, "accountType")));
            case NetProtocol.ON_GET_UID_BY_ACCOUNTTYPE: return UidByAccount(Str(Field(req, "account")), (int)Num(Field(req, "accountType")), reply);
            case NetProtocol.ON_SET_FACEBOOK_ID: State["facebookId"] = Str(Field(req, "facebookId")); return 0;
            case NetProtocol.ON_EXCHANGE_FRIENDIDS: return ExchangeFriendIds(Field(req, "facebookIds"), reply);
            case NetProtocol.ON_GET_SHARE_REWARD: return ShareReward(reply);
            case NetProtocol.UP_SCIENCE: return UpScience((int)Num(Field(req, "id")), reply);
            case NetProtocol.SPEED_SCIENCE: return SpeedScience((int)Num(Field(req, "id")), reply);
            case NetProtocol.ON_RANKING_PALYER: return VisitPlayer(Str(Field(req, "uid")), reply);
            case NetProtocol.PLUS_BUILDING_WAREHOUSE: return PlusWarehouse(reply);
            case NetProtocol.RECOVER_BUILDING: return RecoverBuilding((int)Num(Field(req, "uid")), reply);
            default: return 1;
        }
    }

    int LoadData(JsonData reply)
    {
        JsonData user = new JsonData();
        user.SetJsonType(JsonType.Object);
        foreach (string key in State.Keys)
        {
            if (Array.IndexOf(ServerOnlyKeys, key) < 0)
                user[key] = State[key];
        }
        reply["serverTime"] = N(Now);
        reply["user"] = user;
        return 0;
    }

    int DailyReward(int id, JsonData reply)
    {
        JsonData daily = State["dailyTaskInfo"];
        JsonData task = daily;
        if (id == 0)
        {
            foreach (JsonData t in Items(daily, "taskInfo"))
            {
                if (Num(Field(t, "hasRecv")) != 1)
                    return 3;
            }
        }
        else
        {
            task = Find(Items(daily, "taskInfo"), "id", id);
            if (task == null)
                return 5;
        }
        if (Num(Field(task, "hasRecv")) == 1)
            return 2;
        // The client claims only a finished task, and reports progress through nothing else.
        task["hasRecv"] = 1;
        if (id != 0)
            task["curValue"] = N(Math.Max(Num(Field(task, "curValue")), Num(Field(task, "targetValue"))));
        Grant(Field(task, "rewardInfo"), 1);
        return Totals(reply);
    }

    int Bind(string uid, string account, int accountType)
    {
        foreach (JsonData a in Items(State, "accounts"))
        {
            bool sameType = Num(a["accountType"]) == accountType;
            if (sameType && Str(a["account"]) == account)
                return Str(a["uid"]) == uid ? 0 : 1050;
            if (sameType && Str(a["uid"]) == uid)
                return 1051;
        }
        JsonData entry = new JsonData();
        entry["account"] = account;
        entry["accountType"] = accountType;
        entry["uid"] = uid;
        List(State, "accounts").Add(entry);
        return 0;
    }

    int UidByAccount(string account, int accountType, JsonData reply)
    {
        reply["uid"] = "";
        foreach (JsonData a in Items(State, "accounts"))
        {
            if (Str(a["account"]) == account && Num(a["accountType"]) == accountType)
                reply["uid"] = Str(a["uid"]);
        }
        return 0;
    }

    int ExchangeFriendIds(JsonData ids, JsonData reply)
    {
        JsonData infos = new JsonData();
        infos.SetJsonType(JsonType.Array);
        for (int i = 0; ids != null && ids.IsArray && i < ids.Count; i++)
        {
            foreach (JsonData p in Players())
            {
                if (Str(Field(p, "facebookId")) == Str(ids[i]))
                {
                    JsonData info = new JsonData();
                    info["facebookId"] = Str(ids[i]);
                    info["gpId"] = Str(Field(p, "gpId"));
                    info["level"] = (int)Num(Field(p, "level"));
                    info["sentGift"] = (int)Num(Field(p, "sentGift"));
                    info["receiveGift"] = (int)Num(Field(p, "receiveGift"));
                    info["name"] = Str(Field(p, "name"));
                    infos.Add(info);
                }
            }
        }
        reply["friendInfo"] = infos;
        return 0;
    }

    int ShareReward(JsonData reply)
    {
        State["shareAppCount"] = (int)Num(Field(State, "shareAppCount")) + 1;
        Grant(Field(State, "shareReward"), 1);
        reply["shareAppCount"] = State["shareAppCount"];
        return Totals(reply);
    }

    int UpScience(int id, JsonData reply)
    {
        JsonData tech = Find(Items(State, "techInfo"), "id", id);
        if (tech == null)
        {
            // A field the list leaves out is at level 1, as the game reads it.
            tech = new JsonData();
            tech["id"] = id;
            tech["level"] = 1;
            tech["levelUpEndTime"] = 0;
            List(State, "techInfo").Add(tech);
        }
        if (Num(tech["levelUpEndTime"]) > 0)
            return 3;
        JsonData config = TechConfig(id, (int)Num(tech["level"]) + 1);
        if (config == null)
            return 5;
        if (Num(Field(State, "level")) < Num(Field(config, "unlockLevel")))
            return 3;
        if (!Grant(Field(config, "cost"), -1))
            return 4;
        tech["levelUpEndTime"] = N(Now + Num(Field(config, "costTime")));
        reply["techInfo"] = tech;
        return Totals(reply);
    }

    int SpeedScience(int id, JsonData reply)
    {
        JsonData tech = Find(Items(State, "techInfo"), "id", id);
        if (tech == null || Num(tech["levelUpEndTime"]) <= 0)
            return 3;
        long secsPerDiamond = Num(Field(Config("GlobalConfig"), "technologySpeedUpMoneyCostUnit"));
        long remain = Math.Max(0, Num(tech["levelUpEndTime"]) - Now);
        long cost = (long)Math.Ceiling(remain / (double)secsPerDiamond);
        if (Num(Field(State, "diamond")) < cost)
            return 4;
        State["diamond"] = N(Num(State["diamond"]) - cost);
        tech["level"] = (int)Num(tech["level"]) + 1;
        tech["levelUpEndTime"] = 0;
        reply["techInfo"] = tech;
        return Totals(reply);
    }

    int VisitPlayer(string uid, JsonData reply)
    {
        JsonData players = Field(State, "players");
        if (players == null || !players.ContainsKey(uid))
            return 5;
        SettleResearch(players[uid]);
        reply["user"] = players[uid];
        return 0;
    }

    int PlusWarehouse(JsonData reply)
    {
        int size = (int)Num(Field(State, "warehouseSize"));
        if (size >= Num(Field(Config("GlobalConfig"), "warehouseMaxCapacity")))
            return 3;
        long cost = WarehousePlusCost(size);
        if (Num(Field(State, "diamond")) < cost)
            return 4;
        State["diamond"] = N(Num(State["diamond"]) - cost);
        State["warehouseSize"] = size + 1;
        reply["warehouseSize"] = size + 1;
        return Totals(reply);
    }

    int RecoverBuilding(int uid, JsonData reply)
    {
        JsonData list = List(State, "warehouse");
        JsonData kept = new JsonData();
        kept.SetJsonType(JsonType.Array);
        foreach (JsonData b in list)
        {
            if (Num(b["uid"]) != uid)
                kept.Add(b);
        }
        if (kept.Count == list.Count)
            return 5;
        State["warehouse"] = kept;
        reply["uid"] = uid;
        return 0;
    }

    // ---- state helpers ----

    /// <summary>Level-ups whose time is up end: level + 1.</summary>
    void SettleResearch(JsonData player)
    {
        foreach (JsonData t in Items(player, "techInfo"))
        {
            long end = Num(Field(t, "levelUpEndTime"));
            if (end > 0 && end <= Now)
            {
                t["level"] = (int)Num(t["level"]) + 1;
                t["levelUpEndTime"] = 0;
            }
        }
    }

    /// <summary>Adds (sign 1) or takes (sign -1, only when all are enough) [{type, num}] items.</summary>
    bool Grant(JsonData items, int sign)
    {
        List<KeyValuePair<string, long>> changes = new List<KeyValuePair<string, long>>();
        for (int i = 0; items != null && items.IsArray && i < items.Count; i++)
        {
            string key = CurrencyKey((int)Num(items[i]["type"]));
            if (key == null)
                continue;
            long value = Num(Field(State, key)) + sign * Num(items[i]["num"]);
            if (value < 0)
                return false;
            changes.Add(new KeyValuePair<string, long>(key, value));
        }
        foreach (KeyValuePair<string, long> c in changes)
            State[c.Key] = N(c.Value);
        return true;
    }

    static string CurrencyKey(int type)
    {
        switch (type)
        {
            case (int)KnapsackType.Coin: return "coin";
            case (int)KnapsackType.Diamond: return "diamond";
            case (int)KnapsackType.Exp: return "exp";
            default: return null;
        }
    }

    int Totals(JsonData reply)
    {
        reply["coin"] = N(Num(Field(State, "coin")));
        reply["diamond"] = N(Num(Field(State, "diamond")));
        reply["exp"] = N(Num(Field(State, "exp")));
        return 0;
    }

    /// <summary>The research config's entry for a field and level, null when there is none.</summary>
    JsonData TechConfig(int id, int level)
    {
        foreach (JsonData c in Items(Config("TechnologyConfig")))
        {
            if (Num(Field(c, "id")) == id && Num(Field(c, "level")) == level)
                return c;
        }
        return null;
    }

    /// <summary>The price of one more slot: BuildingConfig's warehousePlusCost at the current size.</summary>
    static long WarehousePlusCost(int size)
    {
        JsonData cost = Field(Config("BuildingConfig"), "warehousePlusCost");
        return Num(cost[Math.Min(size, cost.Count - 1)]);
    }

    IEnumerable<JsonData> Players()
    {
        JsonData players = Field(State, "players");
        foreach (string uid in players != null && players.IsObject ? players.Keys : new List<string>())
            yield return players[uid];
    }

    /// <summary>Reads Resources/Config/{name}.json beside the binary.</summary>
    static JsonData Config(string name)
    {
        return JsonMapper.ToObject(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "Config", name + ".json")));
    }

    static JsonData Field(JsonData obj, string key)
    {
        return obj != null && obj.IsObject && obj.ContainsKey(key) ? obj[key] : null;
    }

    static JsonData List(JsonData obj, string key)
    {
        if (Field(obj, key) == null || !obj[key].IsArray)
        {
            obj[key] = new JsonData();
            obj[key].SetJsonType(JsonType.Array);
        }
        return obj[key];
    }

    static IEnumerable<JsonData> Items(JsonData obj, string key)
    {
        return Items(Field(obj, key));
    }

    static IEnumerable<JsonData> Items(JsonData list)
    {
        for (int i = 0; list != null && list.IsArray && i < list.Count; i++)
            yield return list[i];
    }

    static JsonData Find(IEnumerable<JsonData> items, string key, long value)
    {
        foreach (JsonData item in items)
        {
            if (Num(Field(item, key)) == value)
                return item;
        }
        return null;
    }

    static long Num(JsonData d)
    {
        if (d == null) return 0;
        if (d.IsInt) return (int)d;
        if (d.IsLong) return (long)d;
        if (d.IsDouble) return (long)Math.Ceiling((double)d);
        if (d.IsString) { long v; return long.TryParse((string)d, out v) ? v : 0; }
        if (d.IsBoolean) return (bool)d ? 1 : 0;
        return 0;
    }

    /// <summary>An int when it fits, as LitJson reads numbers back.</summary>
    static JsonData N(long v)
    {
        return v >= int.MinValue && v <= int.MaxValue ? new JsonData((int)v) : new JsonData(v);
    }

    static string Str(JsonData d)
    {
        if (d == null) return "";
        return d.IsString ? (string)d : d.ToJson();
    }
}
