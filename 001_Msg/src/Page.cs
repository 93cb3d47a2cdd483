using System.Collections;
using UnityEngine;

/// <summary>
/// A page shown by Browser. On a GoTo the hooks run in order: OnLoadPage (coroutine), then
/// OnActivatePage, then OnFinishGoTo (coroutine) once the page is visible.
/// </summary>
public class Page : MonoBehaviour
{
    public virtual IEnumerator OnLoadPage(PageOption opt)
    {
        yield break;
    }

    public virtual void OnActivatePage(PageOption opt)
    {
    }

    public virtual IEnumerator OnFinishGoTo(PageOption opt)
    {
        yield break;
    }
}
