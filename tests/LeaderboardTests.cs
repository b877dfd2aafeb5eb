/*
 * Runs the Leaderboard assembly's own entry point as a web server inside the test process, seeds
 * scores through its add route, then loads a scene and reads back the rows it builds under
 * Content. A failure case points the proxy at a port with nothing listening and checks the logged
 * error. Rows, Add, Serve and FreePort are shared helpers, and Serve must return before any scene
 * is loaded.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using TMPro;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts its own leaderboard stand-in on a free loopback port and points the proxy setting
/// at it, so the game's requests for the leaderboard's address reach it.
/// </summary>
public class LeaderboardTests : Frames
{
    [Fact]
    public void ViewListsTheBestEightFirst()
    {
        int port = Serve();
        for (int i = 1; i <= 9; i++)
        {
            Add(port, "p" + i, i * 10);
        }
        Load("LeaderBoardV2");
        Run("wait 0.1");
        // Nine scores from 10 to 90 are seeded, and only p9 down to p2 are expected, each as a
        // name row followed by a score row.
        Assert.Equal(Enumerable.Range(2, 8).Reverse().SelectMany(i => new[] { "p" + i, (i * 10).ToString() }), Rows());
        Assert.True(On("Submit"));
    }

    [Fact]
    public void SubmitUploadsTheScoreAndShowsItsRank()
    {
        int port = Serve();
        Add(port, "Ann", 10);
        Add(port, "B|o", 5);
        PlayerPrefs.SetInt("LocalScore", 7);
        Load("GameOver");
        Run("wait 1.1", "click Submit", "wait 0.1");
        // The pipe in the seeded name is shown as an underscore.
        Assert.Equal(new[] { "Ann", "10", "B_o", "5" }, Rows());
        Run("type Name Cy Dee", "click Submit");
        Assert.Equal("Submited", Label("Submit"));
        Assert.False(On("Submit"));
        Run("wait 0.1");
        // After the submit the list is reloaded with the new entry at rank 2, followed by header
        // rows and the player's own rank line.
        Assert.Equal(new[] { "Ann", "10", "Cy Dee", "7", "B_o", "5", "Name", "Score and Rank", "Cy Dee", "Rank: 2 Score: 7" }, Rows());
    }

    [Fact]
    public void UnreachableServerLeavesTheListEmptyAndSubmitOff()
    {
        // The port is free but nothing listens on it, so every request fails.
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + FreePort());
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        Load("LeaderBoardV2");
        Run("wait 0.1");
        // Console output is restored before the asserts so a failed assert does not leave it
        // captured.
        Console.SetOut(console);
        Assert.Contains("Error Downloading: ", output.ToString());
        Assert.Empty(Rows());
        Assert.False(On("Submit"));
    }

    static string[] Rows()
    {
        // A row is an active direct child of Content, read through the first TextMeshProUGUI under
        // it.
        Transform content = Find("Content").transform;
        return Engine.objects.Where(g => g.activeInHierarchy && g.transform.parent == content)
            .Select(g => g.GetComponentInChildren<TextMeshProUGUI>().text).ToArray();
    }

    static void Add(int port, string name, int score)
    {
        new HttpClient().GetStringAsync("http://127.0.0.1:" + port + "/lb/code/add/" + name + "/" + score).Wait();
    }

    static int Serve()
    {
        int port = FreePort();
        MethodInfo main = Assembly.Load("Leaderboard").EntryPoint;
        // The server's Main blocks, so it runs on a background thread that does not keep the test
        // process alive.
        new Thread(() => main.Invoke(null, new object[] { new[] { "--urls", "http://127.0.0.1:" + port } })) { IsBackground = true }.Start();
        // Up to 100 failed connects are retried 100 ms apart; on the next failure the filter is
        // false and the SocketException fails the test.
        for (int tries = 0; ; tries++)
        {
            try
            {
                new TcpClient("127.0.0.1", port).Dispose();
                break;
            }
            catch (SocketException) when (tries < 100)
            {
                Thread.Sleep(100);
            }
        }
        // The proxy is set only once the server answers.
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
        return port;
    }

    static int FreePort()
    {
        // Port 0 lets the system pick a free port, and the listener is stopped again so the server
        // can bind it.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }
}
