/*
 * Tests for the plug-in, loaded once through its Awake method as the mod loader does, against the
 * game's stub teleporter and player. They check that the patches are registered, that a button
 * press leaves a 5 s cooldown, how SetPlayerTeleporterId records or clears a player's teleport in
 * TeleportContext, and which items survive a drop after each kind of teleport. TeleportContext
 * holds state between tests, so each player gets a fresh id.
 */
using System.Reflection;
using GameNetcodeStuff;
using HarmonyLib;
using Xunit;

// Patches and TeleportContext are process-wide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TeleporterFix.Tests;

public class PluginTests
{
    /// <summary>
    /// Pre-incremented in NewPlayer, so ids start at 1 and no two tests share a TeleportContext
    /// entry.
    /// </summary>
    private static ulong lastPlayerId;

    // Loads the plug-in once for the whole run, as the mod loader does.
    static PluginTests() => AccessTools.Method(typeof(Plugin), "Awake").Invoke(new Plugin(), null);

    // A player with an id of its own, holding one item a name; a null name is an item with no properties.
    private static PlayerControllerB NewPlayer(params string[] itemNames)
    {
        PlayerControllerB player = new() { playerClientId = ++lastPlayerId, ItemSlots = new GrabbableObject[itemNames.Length] };
        // Each item gets its own parentObject, so the keeping test can check that a kept item's
        // transform ends up parented to it.
        for (int i = 0; i < itemNames.Length; i++)
            player.ItemSlots[i] = new()
            {
                itemProperties = itemNames[i] == null ? null : new() { itemName = itemNames[i] },
                parentObject = new()
            };
        return player;
    }

    [Fact]
    public void Load_SetsLogAndPatchesEveryTarget()
    {
        Assert.NotNull(Plugin.Log);
        // GetPatchInfo gives null for an unpatched method; the empty fallback turns that into a
        // failed Contains instead of a null dereference.
        foreach (MethodBase target in new[]
        {
            AccessTools.Method(typeof(ShipTeleporter), nameof(ShipTeleporter.PressTeleportButtonOnLocalClient)),
            AccessTools.Method(typeof(ShipTeleporter), nameof(ShipTeleporter.SetPlayerTeleporterId)),
            AccessTools.Method(typeof(PlayerControllerB), nameof(PlayerControllerB.DropAllHeldItems)),
            AccessTools.Method(typeof(PlayerControllerB), nameof(PlayerControllerB.DropAllHeldItemsAndSync))
        })
            Assert.Contains(MyPluginInfo.PLUGIN_GUID, Harmony.GetPatchInfo(target)?.Owners ?? []);
    }

    [Fact]
    public void Cooldown_IsFiveSecondsAfterButtonPress()
    {
        ShipTeleporter teleporter = new();
        // The stub's press copies a 10 s amount into the time, so 5 in both fields is what the
        // patched call must produce.
        teleporter.PressTeleportButtonOnLocalClient();

        Assert.Equal(5f, Traverse.Create(teleporter).Field<float>("cooldownTime").Value);
        Assert.Equal(5f, Traverse.Create(teleporter).Field<float>("cooldownAmount").Value);
    }

    [Fact]
    public void Tracking_IdOneRecordsTheTeleporterKindAndMinusOneClearsAll()
    {
        PlayerControllerB player = NewPlayer();
        ShipTeleporter inverse = new() { isInverseTeleporter = true };

        inverse.SetPlayerTeleporterId(player, 1);
        Assert.True(TeleportContext.IsInverseTeleporting(player));
        Assert.False(TeleportContext.IsRegularTeleporting(player));

        // Seeded so that clearing with -1 can be seen to drop the saved slots too.
        TeleportContext.SavedSlots[player.playerClientId] = player.ItemSlots;
        inverse.SetPlayerTeleporterId(player, -1);
        Assert.False(TeleportContext.IsInverseTeleporting(player));
        Assert.False(TeleportContext.SavedSlots.ContainsKey(player.playerClientId));
    }

    [Fact]
    public void Tracking_IgnoresANullPlayerAndOtherIds()
    {
        PlayerControllerB player = NewPlayer();
        ShipTeleporter regular = new();

        // A null player must not throw, and id 0 must leave the regular record from the id-1 call
        // in place.
        regular.SetPlayerTeleporterId(null, 1);
        regular.SetPlayerTeleporterId(player, 1);
        regular.SetPlayerTeleporterId(player, 0);
        Assert.True(TeleportContext.IsRegularTeleporting(player));
    }

    // teleporters: the kinds the player was sent through, r regular and i inverse. kept: per slot, k
    // where the item stays and - where it drops.
    [Theory]
    [InlineData("r", false, "k-k-")]
    [InlineData("i", true, "kkkk")]
    [InlineData("", false, "----")]
    [InlineData("ri", false, "kkkk")]
    public void KeepingItems_DependsOnTheTeleport(string teleporters, bool andSync, string kept)
    {
        // For "r" the expected result is k-k-: shovel and Flashlight stay, while Gold bar and the
        // item with no properties drop.
        PlayerControllerB player = NewPlayer("shovel", "Gold bar", "Flashlight", null);
        // A copy, because a drop nulls the slots while the items still need checking.
        GrabbableObject[] items = (GrabbableObject[])player.ItemSlots.Clone();
        foreach (char kind in teleporters)
            new ShipTeleporter { isInverseTeleporter = kind == 'i' }.SetPlayerTeleporterId(player, 1);

        if (andSync) player.DropAllHeldItemsAndSync();
        else player.DropAllHeldItems();

        for (int i = 0; i < items.Length; i++)
        {
            bool stays = kept[i] == 'k';
            // A kept item stays in its slot, held by the player and parented back; a dropped one
            // ends up with no slot, no holder and no parent.
            Assert.Equal(stays ? items[i] : null, player.ItemSlots[i]);
            Assert.Equal(stays, items[i].isHeld);
            Assert.Equal(stays ? player : null, items[i].playerHeldBy);
            Assert.Equal(stays ? items[i].parentObject : null, items[i].transform.parent);
        }
    }
}
