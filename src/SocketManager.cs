using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

/// <summary>
/// TCP client of the game server: one JSON object a line, a request {"cmd": id, ...} answered by
/// {"sc": 0 or a code, ...}. Each command opens a connection to its host/port (the SLB entry of
/// the settings unless the command overrides them), writes its line and reads the reply. Replies are
/// queued; their callbacks run on the main thread when GameManager's Update calls Update here.
/// </summary>
public class SocketManager
{
    /// <summary>
    /// The sc of the reply made up when the server cannot be reached or answers nothing readable.
    /// </summary>
    public const int NET_ERROR_SC = -1;
    private const int TIMEOUT_MS = 10000;

    private static SocketManager instance;

    private Queue<KeyValuePair<SocketNetCommand, JsonValue>> replies = new Queue<KeyValuePair<SocketNetCommand, JsonValue>>();

    public static SocketManager GetInstance()
    {
        if (instance == null)
        {
            instance = new SocketManager();
        }
        return instance;
    }

    public string GetSLBIPAddress()
    {
        return GameManager.GetInstance().appConfig.topSLBServers[0].ip;
    }

    public int GetSLBPort()
    {
        return GameManager.GetInstance().appConfig.topSLBServers[0].port;
    }

    public void Send(SocketNetCommand command)
    {
        replies.Enqueue(new KeyValuePair<SocketNetCommand, JsonValue>(command, Request(command)));
    }

    /// <summary>
    /// Same path as Send: the caller never waits for a callback, which runs in a later pump.
    /// </summary>
    public void SendAsyncCMD(SocketNetCommand command)
    {
        Send(command);
    }

    /// <summary>
    /// Runs the callbacks of the replies that had arrived when the pump began; replies to
    /// commands those callbacks send wait for the next pump.
    /// </summary>
    public void Update()
    {
        for (int n = replies.Count; n > 0; n--)
        {
            KeyValuePair<SocketNetCommand, JsonValue> reply = replies.Dequeue();
            reply.Key.OnReply(reply.Value);
        }
    }

    /// <summary>
    /// Drops the replies not yet handed out (a new game start).
    /// </summary>
    public void Clear()
    {
        replies.Clear();
    }

    private JsonValue Request(SocketNetCommand command)
    {
        try
        {
            string host = string.IsNullOrEmpty(command.host) ? GetSLBIPAddress() : command.host;
            int port = command.port != 0 ? command.port : GetSLBPort();
            using (TcpClient client = new TcpClient())
            {
                client.SendTimeout = TIMEOUT_MS;
                client.ReceiveTimeout = TIMEOUT_MS;
                client.Connect(host, port);
                NetworkStream stream = client.GetStream();
                byte[] line = new UTF8Encoding(false).GetBytes(JsonUtility.ToString(command.GetRequest()) + "\n");
                stream.Write(line, 0, line.Length);
                string answer = new StreamReader(stream, Encoding.UTF8).ReadLine();
                if (answer == null)
                {
                    throw new IOException("connection closed without a reply");
                }
                return JsonUtility.Parse(answer);
            }
        }
        catch (Exception e)
        {
            BJDebug.LogWarning("[SocketManager] command " + command.commandId + " failed: " + e.Message);
            JsonValue reply = JsonValue.Object();
            reply.Add("sc", NET_ERROR_SC);
            reply.Add("error", e.Message);
            return reply;
        }
    }
}
