/*
 * Holds a per-object StartScene flag set in the Inspector and a static jumped flag, shared by all
 * instances, that starts as true.
 */
using UnityEngine;


public class SceneInitJumper : MonoBehaviour
{
    public bool StartScene;
    public static bool jumped=true;
}
