// Stand-in for the game's items and ship teleporter: only the state the plug-in's members touch.
using GameNetcodeStuff;
using UnityEngine;

public class Item
{
    public string itemName;
}

public class GrabbableObject : MonoBehaviour
{
    public Item itemProperties;
    public bool isHeld;
    public PlayerControllerB playerHeldBy;
    public bool hasHitGround;
    public Transform parentObject;
    public bool physicsEnabled;

    public void EnablePhysics(bool enable) => physicsEnabled = enable;
}

public class ShipTeleporter
{
    public bool isInverseTeleporter;
    private float cooldownAmount = 10f;
    private float cooldownTime;

    // Starts this teleporter's own cooldown, which is not 5 s.
    public void PressTeleportButtonOnLocalClient() => cooldownTime = cooldownAmount;

    // The game records the id on the player; the plug-in only needs the call.
    public void SetPlayerTeleporterId(PlayerControllerB playerScript, int teleporterId) { }
}
