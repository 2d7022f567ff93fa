using System.Collections.Generic;
using GameNetcodeStuff;

namespace TeleporterFix;

// Tracks which teleport type each player is currently using
internal static class TeleportContext
{
    /// <summary>
    /// Keyed by playerClientId. Entries stay until Clear runs, so a player can sit in both sets.
    /// </summary>
    internal static readonly HashSet<ulong> RegularTeleporting = new();
    internal static readonly HashSet<ulong> InverseTeleporting = new();

    // Snapshot taken just before DropAllHeldItems so we can restore afterwards
    internal static readonly Dictionary<ulong, GrabbableObject[]> SavedSlots = new();

    internal static bool IsRegularTeleporting(PlayerControllerB player) =>
        RegularTeleporting.Contains(player.playerClientId);

    internal static bool IsInverseTeleporting(PlayerControllerB player) =>
        InverseTeleporting.Contains(player.playerClientId);

    // Clear all tracking for a player — called on teleporter cancel or teleport complete
    internal static void Clear(PlayerControllerB player)
    {
        // Removes the id from all three collections. An absent id is a no-op, so repeated calls
        // are harmless.
        ulong id = player.playerClientId;
        RegularTeleporting.Remove(id);
        InverseTeleporting.Remove(id);
        SavedSlots.Remove(id);
    }
}
