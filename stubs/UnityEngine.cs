// Stand-in for the engine (Unity): components keep a transform that can be parented.
namespace UnityEngine;

public class Transform
{
    public Transform parent { get; private set; }

    public void SetParent(Transform parent, bool worldPositionStays) => this.parent = parent;
}

public class MonoBehaviour
{
    public Transform transform { get; } = new();
}
