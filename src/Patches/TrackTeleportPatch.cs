using GameNetcodeStuff;
using HarmonyLib;

namespace TeleporterFix.Patches;

// Track which teleport type each player is using and clean up on cancel/complete
[HarmonyPatch(typeof(ShipTeleporter), "SetPlayerTeleporterId")]
internal static class TrackTeleportPatch
{
    private static void Prefix(ShipTeleporter __instance,
        PlayerControllerB playerScript, int teleporterId)
    {
        // Without a player there is no id to record, so tracking is left unchanged.
        if (playerScript == null) return;

        // teleporterId 1 = active teleport: record which mode
        if (teleporterId == 1)
        {
            // The mode comes from the teleporter instance, not from the player.
            if (__instance.isInverseTeleporter)
                TeleportContext.InverseTeleporting.Add(playerScript.playerClientId);
            else
                TeleportContext.RegularTeleporting.Add(playerScript.playerClientId);
        }
        // teleporterId -1 = cancelled/interrupted: clear all tracking
        else if (teleporterId == -1)
        {
            // Any teleporterId other than 1 or -1 leaves tracking unchanged.
            TeleportContext.Clear(playerScript);
        }
    }
}
