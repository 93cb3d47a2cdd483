/*
 * Pools copies of a template object. Create takes the most recently released copy, or clones the
 * template when none is free, and moves it last among its siblings. Release deactivates a copy and
 * keeps it for reuse. DestroyAll destroys every copy, used or free.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Put on a template object, which hides itself. Create gives an active copy under the given
/// parent (the template's parent for null), reusing released copies first.
/// </summary>
public class PoolBehaviour : MonoBehaviour
{
    bool isCopy_;
    List<GameObject> used_ = new List<GameObject>();
    List<GameObject> free_ = new List<GameObject>();

    void Awake()
    {
        if (!isCopy_)
        {
            gameObject.SetActive(false);
        }
    }

    public GameObject Create(GameObject parent = null)
    {
        var p = parent != null ? parent.transform : transform.parent;
        GameObject obj;
        if (free_.Count > 0)
        {
            obj = free_[free_.Count - 1];
            free_.RemoveAt(free_.Count - 1);
            obj.transform.SetParent(p, false);
        }
        else
        {
            // The template is made inactive before cloning, so the clone's Awake waits until
            // isCopy_ is set and the clone does not hide itself. The template's own state is then
            // restored.
            var active = gameObject.activeSelf;
            gameObject.SetActive(false);
            obj = Instantiate(gameObject, p, false);
            gameObject.SetActive(active);
            obj.GetComponent<PoolBehaviour>().isCopy_ = true;
        }
        obj.transform.SetAsLastSibling();
        used_.Add(obj);
        obj.SetActive(true);
        return obj;
    }

    public void Release(GameObject obj)
    {
        // Objects not handed out by this pool, or already released, are ignored.
        if (!used_.Remove(obj))
        {
            return;
        }
        obj.SetActive(false);
        free_.Add(obj);
    }

    public void DestroyAll()
    {
        foreach (var obj in used_) Destroy(obj);
        foreach (var obj in free_) Destroy(obj);
        used_.Clear();
        free_.Clear();
    }
}
