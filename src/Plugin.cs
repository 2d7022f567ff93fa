/*
 * BepInEx entry point: on load it keeps the logger for other classes, then applies every Harmony
 * patch in this assembly.
 */
using BepInEx;
using BepInEx.Logging;
using HarmonyLib;

namespace TeleporterFix;

[BepInPlugin(MyPluginInfo.PLUGIN_GUID, MyPluginInfo.PLUGIN_NAME, MyPluginInfo.PLUGIN_VERSION)]
public class Plugin : BaseUnityPlugin
{
    internal static ManualLogSource Log = null!;
    private static readonly Harmony Harmony = new Harmony(MyPluginInfo.PLUGIN_GUID);

    private void Awake()
    {
        // Assigned before patching so Log is set whenever a patch fires.
        Log = Logger;
        Harmony.PatchAll();
        Logger.LogInfo($"{MyPluginInfo.PLUGIN_NAME} v{MyPluginInfo.PLUGIN_VERSION} loaded!");
    }
}
