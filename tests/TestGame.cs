using System;
using System.IO;
using LitJson;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A started game, as the host starts it: the game server stand-in on a free loopback port with a fresh copy of
/// the player data (edited by the test when it likes), a reset engine, the sign-in stand-in, and the GameManager
/// object run until the profile has loaded. Use it with `using`.
/// </summary>
public sealed class TestGame : IDisposable
{
    public GameServer Server;
    public SignInSdk Sdk;
    string dataFile = Path.GetTempFileName();
    string prefsFile = Path.GetTempFileName();

    public static TestGame Start(Action<JsonData> editData = null, string sdkUserId = "fb_10001")
    {
        TestGame game = new TestGame();
        JsonData data = JsonMapper.ToObject(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "PlayerData.json")));
        if (editData != null)
        {
            editData(data);
        }
        File.WriteAllText(game.dataFile, data.ToJson());
        Engine.Reset();
        game.Server = new GameServer(0, game.dataFile);
        game.Server.Start();
        File.Delete(game.prefsFile);
        PlayerPrefs.filePath = game.prefsFile;
        game.Sdk = new SignInSdk(sdkUserId);
        MobileSDK.SetInterface(game.Sdk);
        bool loaded = false;
        Action<JsonValue> onLoad = delegate(JsonValue user) { loaded = true; };
        new GameObject("GameManager").AddComponent<GameManager>();
        // GameManager's Awake clears the listeners, so the test listens after it.
        EventNotificationCenter.GetInstance().AddListener<JsonValue>("fetch_player_info", onLoad);
        GameManager.GetInstance().appConfig.topSLBServers[0].port = game.Server.Port;
        for (int i = 0; i < 20 && !loaded; i++)
        {
            Engine.Frame();
        }
        EventNotificationCenter.GetInstance().RemoveListener<JsonValue>("fetch_player_info", onLoad);
        if (!loaded)
        {
            game.Dispose();
            Assert.Fail("the profile did not load");
        }
        return game;
    }

    public void Dispose()
    {
        Server.Stop();
        File.Delete(dataFile);
        File.Delete(prefsFile);
    }
}
