// Stand-in for the mod loader's (BepInEx) plug-in attribute and base class, which can't run here.
using System.Reflection;
using BepInEx.Logging;
using UnityEngine;

namespace BepInEx;

[System.AttributeUsage(System.AttributeTargets.Class)]
public class BepInPlugin : System.Attribute
{
    public BepInPlugin(string GUID, string Name, string Version) => this.Name = Name;

    public string Name { get; }
}

public abstract class BaseUnityPlugin : MonoBehaviour
{
    // Named after the plug-in's [BepInPlugin].
    protected ManualLogSource Logger { get; }

    protected BaseUnityPlugin()
    {
        Logger = new(GetType().GetCustomAttribute<BepInPlugin>().Name);
    }
}
