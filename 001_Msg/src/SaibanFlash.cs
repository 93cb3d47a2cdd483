/*
 * Flash that does nothing until isLoadEnd is true. getFlash returns null, so nothing plays unless
 * getLabel is overridden.
 */
using UnityEngine;
using Msg;

//問題番号が取得できてから実行されるFlash
public abstract class SaibanFlash : FlashEmulator
{
    protected abstract bool isLoadEnd(UpdateFrame mes);

    public override void UpdateGame(UpdateFrame mes)
    {
        if (!isLoadEnd(mes))
        {
            return;
        }

        base.UpdateGame(mes);
    }

    protected sealed override FlashAnim getFlash(UpdateFrame mes)
    {
        return null;
    }
}
