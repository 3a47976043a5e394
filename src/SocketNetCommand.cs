/// <summary>
/// One request to the game server: the command id and its fields, an optional host/port override,
/// and the callbacks for the reply (sc 0 runs onSuccess, any other code onFail).
/// </summary>
public class SocketNetCommand
{
    public int commandId;
    public string host;
    public int port;
    /// <summary>
    /// Set for requests that must not hold up the UI; there is no waiting mask here, so it is only
    /// recorded.
    /// </summary>
    public bool noBlock;
    /// <summary>
    /// Whether the session's login id goes along as "gid"; UnAddGID clears it.
    /// </summary>
    public bool addGid = true;

    private JsonValue fields = JsonValue.Object();
    private SystemDelegate.NetDelegate onSuccess;
    private SystemDelegate.NetDelegate onFail;

    public SocketNetCommand(int commandId, SystemDelegate.NetDelegate onSuccess, SystemDelegate.NetDelegate onFail)
    {
        this.commandId = commandId;
        this.onSuccess = onSuccess;
        this.onFail = onFail;
    }

    public void SetHost(string host)
    {
        this.host = host;
    }

    public void SetPort(int port)
    {
        this.port = port;
    }

    public void SetNoBlock()
    {
        noBlock = true;
    }

    public void UnAddGID()
    {
        addGid = false;
    }

    public void AddField(string key, string value)
    {
        fields.Add(key, value);
    }

    public void AddField(string key, int value)
    {
        fields.Add(key, value);
    }

    public void AddField(string key, long value)
    {
        fields.Add(key, value);
    }

    public void AddField(string key, JsonValue value)
    {
        fields.Add(key, value);
    }

    /// <summary>
    /// The request line: {"cmd": id, "gid": login id (unless UnAddGID), ...fields}.
    /// </summary>
    public JsonValue GetRequest()
    {
        JsonValue request = JsonValue.Object();
        request.Add("cmd", commandId);
        if (addGid)
        {
            request.Add("gid", SessionManager.GetInstance().GetLoginId());
        }
        foreach (string key in fields.GetKeys())
        {
            request.Add(key, fields.Get(key));
        }
        return request;
    }

    public void OnReply(JsonValue reply)
    {
        SystemDelegate.NetDelegate callback = reply.Get("sc").GetInt() == 0 ? onSuccess : onFail;
        if (callback != null)
        {
            callback(reply);
        }
    }
}
