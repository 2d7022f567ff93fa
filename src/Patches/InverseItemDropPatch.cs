/*
 * Wraps both the local and the synced drop-all-items methods so that, while a player is tracked as
 * teleporting, the prefix pulls travelling items out of their slots before dropping begins and the
 * postfix puts them back as held. Restore only acts on what Save stored for that player id.
 */
using GameNetcodeStuff;
using HarmonyLib;

namespace TeleporterFix.Patches;

// Intercept DropAllHeldItems to save/restore items around teleportation.
[HarmonyPatch(typeof(PlayerControllerB), nameof(PlayerControllerB.DropAllHeldItems))]
internal static class DropAllHeldItemsPatch
{
    private static void Prefix(PlayerControllerB __instance)
    {
        ItemSaver.Save(__instance);
    }

    private static void Postfix(PlayerControllerB __instance)
    {
        ItemSaver.Restore(__instance);
    }
}

[HarmonyPatch(typeof(PlayerControllerB), nameof(PlayerControllerB.DropAllHeldItemsAndSync))]
internal static class DropAllHeldItemsAndSyncPatch
{
    private static void Prefix(PlayerControllerB __instance)
    {
        ItemSaver.Save(__instance);
    }

    private static void Postfix(PlayerControllerB __instance)
    {
        ItemSaver.Restore(__instance);
    }
}
