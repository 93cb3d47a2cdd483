/*
 * Shows a number from the subclass through an ImageNumber each frame. While Enabled is false, the
 * number is hidden and getNumber is not called.
 */
using UnityEngine;
using UnityEngine.UI;
using Msg;

public abstract class Number : MonoBehaviour, IGameUpdate
{
    public ImageNumber ImageNumber;

    protected abstract int getNumber(UpdateFrame mes);

    public void UpdateGame(UpdateFrame mes)
    {
        if (!Enabled(mes))
        {
            ImageNumber.Hide();
            return;
        }

        ImageNumber.Show();
        var no = getNumber(mes);
        ImageNumber.SetNumber(no);
    }

    protected virtual bool Enabled(UpdateFrame mes)
    {
        return true;
    }
}
