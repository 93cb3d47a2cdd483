/*
 * Flash for a single list item. It plays UnSelectedState unless its own zero-based id equals the
 * selected id. In that case it plays the anim label with trailing digits removed.
 */
using Msg;
using UnityEngine;

public abstract class ListItemFlash : FlashEmulator
{
    [Tooltip("非選択状態のstate名.末尾の数字は削除される.")]
    public string UnSelectedState = "fl_off_wait";

    protected abstract int getSelectedId(UpdateFrame mes);

    protected virtual void Awake()
    {
        // Stripped once here so it matches stripped labels; for example, fl_off_wait_1 becomes
        // fl_off_wait.
        UnSelectedState = chopNumber(UnSelectedState);
    }

    protected sealed override string getLabel(UpdateFrame mes)
    {
        if (!gameObject.activeSelf)
        {
            return string.Empty;
        }

        //[id]
        //0オリジンのため-1
        var id = Util.GetId(this) - 1;
        var selectedId = getSelectedId(mes);
        var anim = getFlash(mes);

        if (id != selectedId) { return UnSelectedState; }
        if (anim == null) { return string.Empty; }
        return chopNumber(anim.Label);
    }
}
