/*
 * Registers itself as the map loader's start square both on wake and when DoAwake is called; its
 * stop action does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StartMasu: Masu
{
    public void Awake()
    {
        DRAGameMaster.Instance.mapLoader.StartMasu = this;
    }

    public override void DoAwake()
    {
        DRAGameMaster.Instance.mapLoader.StartMasu = this;
    }

    public override IEnumerator BlockAction()
    {
        yield return null;
    }
}
