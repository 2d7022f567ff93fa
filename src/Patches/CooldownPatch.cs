using HarmonyLib;

namespace TeleporterFix.Patches;

// Force teleporter cooldown to 5 seconds on each button press
[HarmonyPatch(typeof(ShipTeleporter), nameof(ShipTeleporter.PressTeleportButtonOnLocalClient))]
internal static class CooldownPatch
{
    private static void Postfix(ShipTeleporter __instance,
        ref float ___cooldownTime, ref float ___cooldownAmount)
    {
        // Runs after the original, so it overwrites whatever cooldown the button press just set.
        ___cooldownTime   = 5f;
        ___cooldownAmount = 5f;
    }
}
