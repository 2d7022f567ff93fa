// Stand-in for the game's player: its item slots and the drops that empty them.
namespace GameNetcodeStuff;

public class PlayerControllerB
{
    public ulong playerClientId;
    public GrabbableObject[] ItemSlots;

    public void DropAllHeldItems() => DropAll();

    public void DropAllHeldItemsAndSync() => DropAll();

    // Each held item leaves its slot, is no longer held and falls with physics on.
    private void DropAll()
    {
        for (int i = 0; i < ItemSlots.Length; i++)
        {
            GrabbableObject item = ItemSlots[i];
            if (item == null) continue;

            ItemSlots[i] = null;
            item.isHeld = false;
            item.playerHeldBy = null;
            item.EnablePhysics(true);
        }
    }
}
