using System.IO;
using System.Runtime.CompilerServices;
using Servers;
using UnityEngine;

/// <summary>
/// Shared by the test classes: the repository's views/ and data/, as the start and run.sh use them.
/// </summary>
static class TestBoot
{
    public static string RepoRoot([CallerFilePath] string file = "") => Path.GetDirectoryName(Path.GetDirectoryName(file));

    /// <summary>
    /// Serves data/ on a free loopback port and points the game's server settings and views at it.
    /// </summary>
    public static FileServer ServeData()
    {
        EngineLoop.ViewsDir = Path.Combine(RepoRoot(), "views");
        var server = FileServer.Start(Path.Combine(RepoRoot(), "data"), 0);
        var at = $"http://127.0.0.1:{server.Port}/";
        GameSetting.SheetUrl = at + "sheets/{0}/export?format=csv";
        GameSetting.HostListUrl = at + "host_list_dra.txt";
        GameSetting.CfsUrl = at;
        return server;
    }
}
