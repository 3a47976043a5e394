/// <summary>
/// One SLB server entry of ApplicationConfig.
/// </summary>
public class TopSLBServerConfig
{
    public int id { get; set; }

    public string ip { get; set; }

    public int port { get; set; }

    public bool isChina { get; set; }
}
