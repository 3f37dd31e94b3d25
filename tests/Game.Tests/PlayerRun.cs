using System;
using System.Diagnostics;
using System.IO;

/// <summary>Runs the Player as a child process on a data folder, with a script on its standard input.</summary>
public sealed class PlayerRun
{
    public readonly string Data = Path.Combine(Path.GetTempPath(), "vp" + Guid.NewGuid().ToString("N"));
    public int Seed = 1;
    public string HostMap;

    /// <summary>Runs one session (one start of the program) and returns what it printed.</summary>
    public string Run(params string[] lines)
    {
        var info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Player.dll"))
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
            WorkingDirectory = AppContext.BaseDirectory
        };
        info.Environment["UNITY_PERSISTENT_DATA_PATH"] = Data;
        info.Environment["UNITY_RANDOM_SEED"] = Seed.ToString();
        if (HostMap != null) info.Environment["UNITY_HOST_MAP"] = HostMap;
        using var p = Process.Start(info);
        var err = p.StandardError.ReadToEndAsync();
        var output = p.StandardOutput.ReadToEndAsync();
        p.StandardInput.Write(string.Join("\n", lines) + "\nquit\n");
        p.StandardInput.Close();
        if (!p.WaitForExit(120000)) { p.Kill(true); throw new TimeoutException(output.Result); }
        return output.Result + err.Result;
    }
}
