using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A list whose rows are made by its owner (the IScrollListOwner above it): SetItems replaces the
/// data, RedrawAll deletes every row and asks the owner for new ones, in data order, under Content.
/// </summary>
public class ScrollListBehaviour : MonoBehaviour
{
    public interface IScrollListOwner
    {
        GameObject CreateItem(ScrollItem item);
        void DeleteItem(ScrollItem item);
    }

    public class ScrollItem
    {
        public object Data;
        public int Index;
        public GameObject Obj;
    }

    public Transform Content;

    List<ScrollItem> items_ = new List<ScrollItem>();

    public void SetItems(IEnumerable list)
    {
        clear();
        var i = 0;
        foreach (var data in list)
        {
            items_.Add(new ScrollItem { Data = data, Index = i++ });
        }
        RedrawAll();
    }

    public void RedrawAll()
    {
        var owner = GetComponentInParent<IScrollListOwner>();
        var content = Content != null ? Content : transform;
        foreach (var item in items_)
        {
            if (item.Obj != null) owner.DeleteItem(item);
            item.Obj = owner.CreateItem(item);
            item.Obj.transform.SetParent(content, false);
            item.Obj.transform.SetAsLastSibling();
        }
    }

    void clear()
    {
        var owner = GetComponentInParent<IScrollListOwner>();
        foreach (var item in items_)
        {
            if (item.Obj != null) owner.DeleteItem(item);
        }
        items_.Clear();
    }
}
