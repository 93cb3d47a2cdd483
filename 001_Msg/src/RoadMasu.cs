/*
 * Road square: it registers its type as Road on wake and does nothing when stopped on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RoadMasu : Masu
{
    public void Awake()
    {
        SetInit(MasuType.Road); // 当該マスの情報を入力
    }

    public override IEnumerator BlockAction()
    {
        yield return null;
    }
}
