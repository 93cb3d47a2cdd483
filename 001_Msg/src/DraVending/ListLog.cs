/*
 * Debug helper that logs a message followed by the list's items joined with commas.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DraVending{
public class ListLog<T>
{
    public static ListLog<T> Instance;

    //デバック用：リストの中に全部出す
    public void Log(string message,List<T> list)
    {
        Debug.Log(message+ string.Join(", ",list));
    }
}
}
