using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using LitJson;
using UnityEngine;
using Xunit;

[CollectionDefinition("engine", DisableParallelization = true)]
public class EngineCollection
{
}

/// <summary>
/// The game server's stand-in as its own process, and the game started as Play starts it, run
/// frame by frame. Tests in the "engine" collection share the engine's static state one at a time.
/// </summary>
public sealed class Session : IDisposable
{
    private readonly Process server;
    private readonly BlockingCollection<JsonData> sent = new BlockingCollection<JsonData>();
    private volatile bool connected;

    /// <summary>The loopback address the server stand-in serves (GAME_TEST_HOST, default 127.0.0.1).</summary>
    public static readonly string Host = Environment.GetEnvironmentVariable("GAME_TEST_HOST") ?? "127.0.0.1";

    public Session()
    {
        server = Process.Start(new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "GameServer.dll") + "\" 2234 " + Host)
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
        });
        var listening = new ManualResetEventSlim();
        server.OutputDataReceived += (s, e) => { if (e.Data != null) sent.Add(JsonMapper.ToObject(e.Data)); };
        server.ErrorDataReceived += (s, e) =>
        {
            if (e.Data == null) return;
            if (e.Data.StartsWith("listening")) listening.Set();
            if (e.Data.StartsWith("client connected")) connected = true;
        };
        server.BeginOutputReadLine();
        server.BeginErrorReadLine();
        Assert.True(listening.Wait(20000), "the server stand-in did not start");

        Engine.Reset();
        EventDispatcher.Instance.ClearEvents();
        User.Local = new User();
        Application.persistentDataPath = Directory.CreateTempSubdirectory("game-test").FullName;
        Program.CreateScene(Host);
        Until(() => connected, "the client did not connect");
    }

    /// <summary>Runs frames (giving the socket's threads a moment each) until the condition holds.</summary>
    public void Until(Func<bool> condition, string what, int frames = 300)
    {
        for (int i = 0; i < frames && !condition(); i++)
        {
            Engine.RunFrame(1f / 30f);
            Thread.Sleep(5);
        }
        Assert.True(condition(), what);
    }

    public void Frames(int count)
    {
        RunFrames(count);
    }

    /// <summary>Frames as Frames runs them, for a test that needs no server stand-in.</summary>
    public static void RunFrames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.RunFrame(1f / 30f);
            Thread.Sleep(5);
        }
    }

    /// <summary>A line typed into the server stand-in: sent to the client.</summary>
    public void Server(string json)
    {
        server.StandardInput.WriteLine(json);
        server.StandardInput.Flush();
    }

    /// <summary>The next message the client sent with this command (heartbeats skipped unless asked).</summary>
    public JsonData Expect(int command)
    {
        JsonData found = null;
        Until(() =>
        {
            while (found == null && sent.TryTake(out JsonData message))
            {
                if ((int)message["command"] == command) found = message;
            }
            return found != null;
        }, "the client sent no " + command);
        return found;
    }

    /// <summary>Nothing with this command was sent within a few frames.</summary>
    public void ExpectNone(int command)
    {
        Frames(20);
        Assert.DoesNotContain(sent.ToArray(), m => (int)m["command"] == command);
    }

    /// <summary>A typed command of the start (click, press, release, type).</summary>
    public void Type(string command)
    {
        Program.Run(command);
        Frames(2);
    }

    public string Show()
    {
        return Program.Show();
    }

    /// <summary>The log-in steps: type request, the login window's button, the login reply; the 257 sent.</summary>
    public JsonData LogIn(string reply = "{\"mid\":4353,\"userId\":\"10001\",\"nickName\":\"player1\",\"img\":\"\",\"Curreny\":{\"value\":[12]},\"haveRoom\":false}")
    {
        Expect(1556);
        Server("{\"mid\":5652,\"type\":0}");
        Until(() => Program.FindActive("loginButton") != null, "no login window");
        Type("click loginButton");
        JsonData login = Expect(257);
        Server(reply);
        return login;
    }

    public void Dispose()
    {
        MMOGameSocket.Instance.CloseAndJoin();
        try
        {
            server.Kill(true);
        }
        catch (InvalidOperationException)
        {
        }
        server.Dispose();
        Engine.Reset();
    }
}
