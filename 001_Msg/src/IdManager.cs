/*
 * Writes one id into every IId component of type T under this object, inactive ones included.
 */
using UnityEngine;

public class IdManager : MonoBehaviour
{
    public void SetId<T>(int no) where T : IId
    {
        foreach (var v in GetComponentsInChildren<T>(true))
        {
            v.Id = no;
        }
    }
}
