/*
 * Shows the results of the last gallery search: the searched name, plus one pooled row per result
 * entry. The first row is picked automatically. Picking a row unpicks the previous one, draws the
 * entry's character sprites and remembers its script number, which ViewEventGallery only writes to
 * the log.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DraEventGalleryView : Page
{
    [SerializeField] private PoolBehaviour dataObjectPool;
    [SerializeField] private TextMeshProUGUI searchName;
    [SerializeField] private Image[] GalleryPicView;
    /// <summary>
    /// Null until the first row is picked; it is set only by GalleryObjectPicked.
    /// </summary>
    private DraEventGalleryViewDataObject PickedObj;
    private string EventGalleryScriptNumber;

    public override void OnActivatePage(PageOption opt)
    {
        SetUpHeaderName();
        SetUpDataList();
    }

    private void SetUpHeaderName()
    {
        searchName.text = EventGalleryManager.Instance.searchCharacterName;
    }

    /// <summary>
    /// Only the first row is auto-picked while PickedObj is still null; every later row is created
    /// unpicked.
    /// </summary>
    private void SetUpDataList()
    {
        foreach(var i in EventGalleryManager.Instance.SearchedData)
        {
            var dataObj = dataObjectPool.Create(null).GetComponent<DraEventGalleryViewDataObject>();
            dataObj.SetData(i);
            if(PickedObj == null)
            {
                GalleryObjectPicked(dataObj);
            }
            else
            {
                dataObj.UnPick();
            }
        }
    }
    public void GalleryObjectPicked(DraEventGalleryViewDataObject pickObj)
    {
        if (PickedObj != null)
        {
            PickedObj.UnPick();
        }
        pickObj.Pick();
        SetGallery(pickObj.thisObjData);
        EventGalleryScriptNumber = pickObj.thisObjData.scriptNumber;
        PickedObj = pickObj;
    }

    /// <summary>
    /// A single character goes in the middle view (index 1) with views 0 and 2 hidden, so this case
    /// needs at least three views. Otherwise view i shows character i and views past the count are
    /// hidden; for example, 2 characters with 3 views show 0 and 1 and hide 2.
    /// </summary>
    private void SetGallery(CharacterEventGalleryData data)
    {
        if(data.characters.Count == 1)
        {
            GalleryPicView[0].SetAlpha(0);
            GalleryPicView[2].SetAlpha(0);
            var idString = data.characters[0].SpriteID.PadLeft(3, '0');
            var targetSprite = DataConvertBase<CharacterDataManager>.Instance.GetCharacterByRareAndId(data.characters[0].Rare, idString);
            GalleryPicView[1].sprite = targetSprite;
        }
        else
        {
            for (var i = 0; i < GalleryPicView.Length; i++)
            {
                if (i >= data.characters.Count)
                {
                    GalleryPicView[i].SetAlpha(0);
                }
                else
                {
                    var idString = data.characters[i].SpriteID.PadLeft(3, '0');
                    var targetSprite = DataConvertBase<CharacterDataManager>.Instance.GetCharacterByRareAndId(data.characters[i].Rare, idString);
                    GalleryPicView[i].sprite = targetSprite;
                    GalleryPicView[i].SetAlpha(1);
                }
            }
        }
    }

    public void GoToDraEventGalleryMenu()
    {
        Browser.GoTo("DraEventGalleryMenu", new PageOption()
        {
            Fade = true,
            ClearHistory = true
        });
    }

    public void ViewEventGallery()
    {
        Debug.Log($"Show up script Number : {EventGalleryScriptNumber}");
    }
}
