using System;
using System.Collections.Generic;
using GameNetcodeStuff;

namespace TeleporterFix.Patches;

internal static class ItemSaver
{
    // Items that travel through a regular teleport
    private static readonly HashSet<string> EquipmentNames = new(StringComparer.OrdinalIgnoreCase)
    {
        "Shovel", "Stop sign", "Yield sign", "Weed killer",
        "Walkie-talkie", "Flashlight", "Pro-flashlight"
    };

    // Returns true if this item should travel through a regular teleport
    private static bool IsEquipment(GrabbableObject item)
    {
        // With no item properties there is no name to match, so the item is not equipment.
        if (item.itemProperties == null) return false;

        // Matching ignores case, so "flashlight" matches "Flashlight".
        return EquipmentNames.Contains(item.itemProperties.itemName);
    }

    // Save items that should travel with the player, clear the real slot, and store the originals
    internal static void Save(PlayerControllerB player)
    {
        bool regular  = TeleportContext.IsRegularTeleporting(player);
        bool inverse  = TeleportContext.IsInverseTeleporting(player);
        // With no tracked teleport this is a normal drop and the slots stay untouched.
        if (!regular && !inverse) return;

        GrabbableObject[] slots = player.ItemSlots;
        // Indices mirror the slots so Restore returns each item to its original slot. Items that
        // were not kept stay null.
        GrabbableObject[] saved = new GrabbableObject[slots.Length];
        bool anySaved = false;

        for (int i = 0; i < slots.Length; i++)
        {
            GrabbableObject item = slots[i];
            if (item == null) continue;

            // Inverse teleport takes all items; regular teleport only takes equipment
            if (inverse || (regular && IsEquipment(item)))
            {
                saved[i] = item;
                slots[i] = null; // game won't try to drop what isn't held
                anySaved = true;
            }
        }

        // An entry is stored only when something was kept, because Restore returns early without
        // one.
        if (anySaved)
        {
            TeleportContext.SavedSlots[player.playerClientId] = saved;
            Plugin.Log.LogInfo($"[TeleporterFix] Saved items for player {player.playerClientId} (inverse={inverse})");
        }
    }

    // Restore saved items back into the player's slots after drop logic has run
    internal static void Restore(PlayerControllerB player)
    {
        if (!TeleportContext.SavedSlots.TryGetValue(player.playerClientId, out GrabbableObject[] saved))
            return;

        GrabbableObject[] slots = player.ItemSlots;

        // Bounded by both lengths in case the slot array's size differs from the saved one.
        for (int i = 0; i < saved.Length && i < slots.Length; i++)
        {
            GrabbableObject item = saved[i];
            if (item == null) continue;

            slots[i] = item;
            // Marks the item as held by this player again, with physics off.
            item.isHeld = true;
            item.playerHeldBy = player;
            item.hasHitGround = false;
            item.EnablePhysics(false);

            if (item.parentObject != null)
                item.transform.SetParent(item.parentObject, false);
        }

        // Removing the entry stops a later Restore from reapplying stale items.
        TeleportContext.SavedSlots.Remove(player.playerClientId);
        Plugin.Log.LogInfo($"[TeleporterFix] Restored items for player {player.playerClientId}");
    }
}
