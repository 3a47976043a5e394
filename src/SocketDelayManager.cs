using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Queues commands and sends them on the next frame (GameManager's Update calls Update here).
/// </summary>
public class SocketDelayManager
{
    private static SocketDelayManager instance;

    private List<KeyValuePair<int, SocketNetCommand>> pending = new List<KeyValuePair<int, SocketNetCommand>>();

    public static SocketDelayManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new SocketDelayManager();
            }
            return instance;
        }
    }

    /// <summary>
    /// noBlock: the request must not hold up the UI (as SocketNetCommand.SetNoBlock).
    /// </summary>
    public void SendDelay(SocketNetCommand command, bool noBlock = false)
    {
        if (noBlock)
        {
            command.SetNoBlock();
        }
        pending.Add(new KeyValuePair<int, SocketNetCommand>(Time.frameCount, command));
    }

    /// <summary>
    /// Sends what was queued on an earlier frame, in order.
    /// </summary>
    public void Update()
    {
        List<KeyValuePair<int, SocketNetCommand>> due = pending.FindAll(p => p.Key < Time.frameCount);
        pending.RemoveAll(p => p.Key < Time.frameCount);
        foreach (KeyValuePair<int, SocketNetCommand> item in due)
        {
            SocketManager.GetInstance().Send(item.Value);
        }
    }

    public void Clear()
    {
        pending.Clear();
    }
}
