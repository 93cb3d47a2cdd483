/*
 * Lets the user pick a CFS tag from a host list fetched under a screen lock and shown in a pooled
 * scroll list, and stores the choice in prefs under "CfsTag.2". The list starts with a default
 * entry whose tag is empty, followed by one entry per non-blank "name,tag" line. The current tag
 * is kept without its "dra-" prefix, which is added back when saving.
 */
using Cysharp.Text;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using RSG;
using TMPro;
using Game;

public class InitializeServerSelector : MonoBehaviour, ScrollListBehaviour.IScrollListOwner
{
    public class Item
    {
        public string Name;
        public string CfsTag;
    }

    public PoolBehaviour ItemPool;
    public ScrollListBehaviour ScrollList;

    private List<Item> hostList_ = new List<Item>();

    private string currentTag_;

    private void Awake()
    {
        transform.localPosition = Vector3.zero;
        gameObject.SetActive(false);
    }

    public void Init()
    {
        gameObject.SetActive(true);

        // A stored "dra-stg" becomes "stg", which matches a list line such as "Staging,stg".
        currentTag_ = PrefsFormatter.GetString("CfsTag.2", GameSetting.CfsTag).Replace("dra-", "");

        ScreenLockerPromiseExtension.WithScreenLock(PromiseEx.StartWWW(GameSetting.HostListUrl))
            .Done(
                    (WWW www) =>
                    {
                        // On error it throws before clearing, so the list is left as it was.
                        if (www.error != null)
                        {
                            throw new System.Exception("cant get hostlist_dra.txt " + www.error);
                        }

                        hostList_.Clear();
                        hostList_.Add(new Item { Name = Marker.D("(デフォルト)").Text, CfsTag = "" });
                        foreach (var pair in www.text.Split('\n')
                                .Where((s) => s.Trim() != "")
                                .Select((s) => s.Split(',')))
                        {
                            hostList_.Add(new Item { Name = pair[0], CfsTag = pair[1] });
                        }

                        ScrollList.SetItems(hostList_);
                    });
    }

    public GameObject CreateItem(ScrollListBehaviour.ScrollItem item)
    {
        var obj = ItemPool.Create(null);
        var data = (Item)item.Data;

        // The entry whose tag matches the current tag is drawn red, and the others white.
        var currentItem = (data.CfsTag == currentTag_);

        obj.name = "Item:" + item.Index;
        obj.FindByName<TextMeshProUGUI>("Text").text = data.Name;
        obj.GetComponent<Image>().color = currentItem ? Color.red : Color.white;

        return obj;
    }

    public void DeleteItem(ScrollListBehaviour.ScrollItem item)
    {
        ItemPool.Release(item.Obj);
    }

    public void OnItemClick(GameObject target)
    {
        // The id indexes hostList_, so it must follow the order passed to SetItems.
        var n = Util.GetId(target);
        var item = hostList_[n];

        // 選択中のアイテム色だけ切り替える
        currentTag_ = item.CfsTag;
        ScrollList.RedrawAll();

        // The default entry stores an empty tag instead of a bare "dra-" prefix.
        if (string.IsNullOrEmpty(item.CfsTag))
        {
            PrefsFormatter.SetString("CfsTag.2", "");
        }
        else
        {
            PrefsFormatter.SetString("CfsTag.2", "dra-" + item.CfsTag);
        }

        PlayerSlot.Flush();
    }

    public void OnCloseButtonClick()
    {
        gameObject.SetActive(false);
    }
}
