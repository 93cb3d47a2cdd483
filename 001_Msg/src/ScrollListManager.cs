/*
 * A button list inside a scroll view; MoveTop scrolls it back to the top.
 */
using UnityEngine.UI;

public class ScrollListManager : ButtonListManager
{
    public ScrollRect ScrollRect;

    public void MoveTop()
    {
        ScrollRect.verticalNormalizedPosition = 1;
    }
}
