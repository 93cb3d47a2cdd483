using UnityEngine;

/// <summary>
/// One object of a content pack: the loaded object (a model prefab for models) and its animation.
/// </summary>
public class PkgObject
{
    public string Name;
    public Object Obj;
    public AnimationClip AnimationClip;
}
