using UnityEngine;

/// <summary>
/// A model file loaded by ModelManager.LoadModel under its file number: the model prefab, its extra
/// animation clip and the pack holding them (disposed when the number is loaded again).
/// </summary>
public class GmoFile
{
    public RcObject<GameObject> Pack;
    public int GmoFileNo;
    public GameObject Model;
    public AnimationClip Animation;
}
