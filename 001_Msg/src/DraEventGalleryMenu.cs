/*
 * Lists the characters of one of four titles as pooled cards and switches the header artwork to
 * that title. SetUpViewData clears the pool, maps the text tag to the enum, updates the window,
 * and creates one card per character returned for that tag. Activation starts on "V1". Clicking a
 * card stores a search in EventGalleryManager and opens the view page, which reads that search
 * when it activates.
 */
using System.Collections.Generic;
using DG.Tweening;
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Titles, Boards and Buttons are indexed in parallel by title index, so Boards and Buttons need at
/// least as many entries as Titles.
/// </summary>
[System.Serializable]
public class ViewWindow
{
    public Image[] Titles;
    public Image View;
    public Sprite[] Boards;
    public Button[] Buttons;
}

public class DraEventGalleryMenu : Page
{
    [SerializeField] private PoolBehaviour cardPool;
    [SerializeField] private ViewWindow viewWindow;
    public override void OnActivatePage(PageOption opt)
    {
        SetUpViewData("V1");
    }

    public void SetUpViewData(string productTag)
    {
        cardPool.DestroyAll();
        var targetProductTag = TranferToProductTag(productTag);
        ReViewWindow(targetProductTag);
        var characterListByTitle = DataConvertBase<CharacterDataManager>.Instance.GetCharacterListByTitle(targetProductTag);
        CreateCharacterCards(characterListByTitle);
    }

    /// <summary>
    /// Maps V1, V2, ZZS and V3 to indices 0 to 3; any other tag returns with the window unchanged.
    /// The chosen title's image is enabled, its button hidden and its board shown; every other
    /// title shows its button.
    /// </summary>
    public void ReViewWindow(DraIkuseiEnums.ProductTag tag)
    {
        int index = 0;
        switch (tag)
        {
            case DraIkuseiEnums.ProductTag.V1:
                index = 0;
                break;
            case DraIkuseiEnums.ProductTag.V2:
                index = 1; 
                break;
            case DraIkuseiEnums.ProductTag.ZZS:
                index = 2;
                break;
            case DraIkuseiEnums.ProductTag.V3:
                index = 3;
                break;
            default:
                return;
        }

        for(var i = 0; i < viewWindow.Titles.Length; i++)
        {
            if (i == index)
            {
                viewWindow.Titles[i].enabled = true;
                viewWindow.Buttons[i].gameObject.SetActive(false);
                viewWindow.View.sprite = viewWindow.Boards[i];
            }
            else
            {
                viewWindow.Buttons[i].gameObject.SetActive(true);
                viewWindow.Titles[i].enabled = false;
            }
        }

    }

    /// <summary>
    /// Unknown strings map to None; the caller still queries characters with None, while
    /// ReViewWindow leaves the window as it is.
    /// </summary>
    private DraIkuseiEnums.ProductTag TranferToProductTag(string productTag)
    {
        switch (productTag)
        {
            case "V1":
                return DraIkuseiEnums.ProductTag.V1;
            case "V2":
                return DraIkuseiEnums.ProductTag.V2;
            case "ZZS":
                return DraIkuseiEnums.ProductTag.ZZS;
            case "V3":
                return DraIkuseiEnums.ProductTag.V3;
            default:
                return DraIkuseiEnums.ProductTag.None;
        }
    }

    /// <summary>
    /// Sprite IDs are padded to three digits ("7" becomes "007") before the dot texture lookup.
    /// Each card's character data is set for its click handler.
    /// </summary>
    private void CreateCharacterCards(List<CharacterGrothTable.CharacterList> characterList)
    {
        foreach(var i in characterList)
        {
            var idString = i.SpriteId.PadLeft(3, '0');
            var dotTex = DataConvertBase<CharacterDataManager>.Instance.GetDotTextureById(idString);
            var card = cardPool.Create(null);
            card.GetComponentInChildren<RawImage>().texture = dotTex;
            card.GetComponent<DraEventGalleryCharacterCard>().characterData = i;
        }
    }

    public void GoToDraMenu()
    {
        Browser.GoTo("DraMenu", new PageOption
        {
            Fade = true,
            ClearHistory = true
        });
    }

    /// <summary>
    /// The search must run before navigation, since the view reads the manager's results on
    /// activation.
    /// </summary>
    public void GoRoEventGalleryView(CharacterGrothTable.CharacterList cardData)
    {
        EventGalleryManager.Instance.Search(cardData);
        Browser.GoTo("DraEventGalleryView", new PageOption
        {
            Fade = true,
            ClearHistory = true
        });
    }

}
