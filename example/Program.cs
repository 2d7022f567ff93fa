// Does the host's part: loads the plug-in as the mod loader does, then runs one teleport for a player
// who holds the named items, one a slot.
using System;
using GameNetcodeStuff;
using HarmonyLib;
using TeleporterFix;

if (args.Length == 0)
{
    Console.WriteLine("usage: dotnet run --project example -- regular|inverse|none ITEM...");
    return;
}

AccessTools.Method(typeof(Plugin), "Awake").Invoke(new Plugin(), null);

ShipTeleporter teleporter = new() { isInverseTeleporter = args[0] == "inverse" };
PlayerControllerB player = new() { playerClientId = 1, ItemSlots = new GrabbableObject[args.Length - 1] };
for (int i = 1; i < args.Length; i++)
    player.ItemSlots[i - 1] = new() { itemProperties = new() { itemName = args[i] }, isHeld = true, playerHeldBy = player };

PrintSlots("before");
teleporter.PressTeleportButtonOnLocalClient();
Traverse cooldown = Traverse.Create(teleporter);
Console.WriteLine($"cooldown: time {cooldown.Field("cooldownTime").GetValue()} s, amount {cooldown.Field("cooldownAmount").GetValue()} s");

if (args[0] != "none") teleporter.SetPlayerTeleporterId(player, 1);
player.DropAllHeldItems();
teleporter.SetPlayerTeleporterId(player, -1);
PrintSlots("after");

void PrintSlots(string when)
{
    for (int i = 0; i < player.ItemSlots.Length; i++)
        Console.WriteLine($"{when}: slot {i}: {player.ItemSlots[i]?.itemProperties.itemName ?? "(empty)"}");
}
