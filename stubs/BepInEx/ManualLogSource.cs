// Stand-in for the mod loader's (BepInEx) log source: writes each line to the console.
using System;

namespace BepInEx.Logging;

public class ManualLogSource(string sourceName)
{
    public void LogInfo(object data) => Console.WriteLine($"[Info:{sourceName}] {data}");
}
