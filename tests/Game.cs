/*
 * Starts the built Play.dll under dotnet as a child process, writes a script of commands to its
 * standard input and returns everything it printed. Each run points the program at its save file
 * through the PLAYER_PREFS environment variable. Tests can seed that file with NewSave and reuse
 * it across runs to see what persisted. After then cuts the combined output into per-command
 * pieces by finding the "> command" echo lines.
 */
using System;
using System.Diagnostics;
using System.IO;

// Runs the built play program as a player would, with its own saved-preferences file.
static class Game
{
    static readonly string PlayDll = Path.Combine(AppContext.BaseDirectory, "Play.dll");

    /// <summary>
    /// Turns space-separated pairs into one line each, so "Accepted=1 Ad=1" is written as
    /// "Accepted=1\nAd=1"; the empty default leaves the file empty.
    /// </summary>
    internal static string NewSave(string prefs = "")
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, prefs.Replace(' ', '\n'));
        return path;
    }

    internal static string Run(string save, params string[] commands)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + PlayDll + "\"")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            UseShellExecute = false,
        };
        start.Environment["PLAYER_PREFS"] = save;
        using Process play = Process.Start(start);
        play.StandardInput.Write(string.Join("\n", commands) + "\n");
        // Closing input marks the end of the script, so the program receives no further commands
        // before its output is read to the end.
        play.StandardInput.Close();
        string output = play.StandardOutput.ReadToEnd();
        play.WaitForExit();
        // Carriage returns are dropped so every assertion can match on "\n" alone.
        return output.Replace("\r", "");
    }

    // What one command printed: the lines after its echo, up to the next command.
    internal static string After(string output, string command, bool last = false, int skip = 0)
    {
        string echo = "> " + command + "\n";
        int at = last ? output.LastIndexOf(echo, StringComparison.Ordinal) : output.IndexOf(echo, StringComparison.Ordinal);
        // Each skip moves on to the next later echo of the same command, so skip 2 selects the
        // third occurrence.
        for (; skip > 0 && at >= 0; skip--) at = output.IndexOf(echo, at + 1, StringComparison.Ordinal);
        if (at < 0) return null;
        // The extra 3 characters are the "> " prefix and the newline that end the echo.
        string rest = output.Substring(at + command.Length + 3);
        // The piece stops at the next "> ", so printed text containing that pair would also cut it
        // short.
        int next = rest.IndexOf("> ", StringComparison.Ordinal);
        return next < 0 ? rest : rest.Substring(0, next);
    }
}
