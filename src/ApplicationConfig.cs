/*
 * Keeps the topSLBServers list; Init replaces a null list with an empty one.
 */
using System.Collections.Generic;

public class ApplicationConfig
{
    public List<TopSLBServerConfig> topSLBServers
    {
        get;
        set;
    }

    public void Init()
    {
        if (topSLBServers == null)
        {
            topSLBServers = new List<TopSLBServerConfig>();
        }
    }
}
