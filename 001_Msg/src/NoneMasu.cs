/*
 * Empty square: it registers its type as None on wake and does nothing when stopped on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NoneMasu : Masu
{

    public void Awake()
    {
        SetInit(MasuType.None); // 当該マスの情報を入力
    }

    public override IEnumerator BlockAction()
    {
        yield return null;
    }
}
