/*
 * Renders one row of the battle menu list in one of three layouts. SetTabInfo gives a group row,
 * SetLevelInfo a chapter battle with stars and monster icons, and SetTougiInfo an arena battle
 * with one monster and a score. Each setter hides the other two groups and writes the shared
 * TowerName text. The owner must set BattleMenu and BtnID, since OnClick only forwards BtnID to
 * DraBattleMenu.ClickInfoBtn.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;

public class DraBattleMenuInfoObj : MonoBehaviour
{
    public RectTransform Container;
    public RectTransform rectTransform;
    
    public GameObject TabInfoGroup;
    public GameObject LevelInfoGroup;
    public GameObject TougiInfoGroup;
    
    public TextMeshProUGUI TowerName;
    public TextMeshProUGUI LevelCnt;
    public Image ClearImg;
    public Image MissionCompleteImg;
    public Image[] MonsterImg;
    public Image[] StarImg;
    /// <summary>
    /// Index 0 is the unfilled star sprite and index 1 the filled one.
    /// </summary>
    public Sprite[] starImgSource;

    public Image TougiMonsterImg;
    public TextMeshProUGUI TougiHighScore;

    public DraBattleMenu BattleMenu;
    public string BtnID;

    public void SetClear(bool Clear)
    {
        ClearImg.enabled = Clear;
    }

    public void SetMissionComplete(bool complete)
    {
        MissionCompleteImg.enabled = complete;
    }
    
    public void SetTabInfo(string towerName,string levelCnt)
    {
        LevelInfoGroup.SetActive(false);
        TougiInfoGroup.SetActive(false);
        
        TowerName.text = towerName;
        LevelCnt.text = levelCnt;
    }

    /// <summary>
    /// StarImg needs at least as many entries as missionStar. The clear mark shows when any mission
    /// is done, so the flags false, true, false give one filled star and a visible clear mark.
    /// </summary>
    public void SetLevelInfo(string levelInfo,List<Sprite> monsterImg,List<bool> missionStar)
    {
        TabInfoGroup.SetActive(false);
        TougiInfoGroup.SetActive(false);
        TowerName.text = levelInfo;

        bool isClear = false;
        for (int i = 0; i < missionStar.Count; i++) 
        {
            if (missionStar[i])
            {
                StarImg[i].sprite = starImgSource[1];
                if (!isClear)
                {
                    isClear = true;
                }
            }
            else
            {
                StarImg[i].sprite = starImgSource[0];
            }
        }
        SetClear(isClear);

        // Icon slots beyond the supplied sprites are hidden, so a list of two leaves the third
        // slot off.
        for (int i = 0; i < MonsterImg.Length; i++)
        {
            if (i < monsterImg.Count)
            {
                MonsterImg[i].sprite = monsterImg[i];
                MonsterImg[i].enabled = true;
            }
            else
            {
                MonsterImg[i].enabled = false;
            }
        }
    }
    
    /// <summary>
    /// Tweens the container over 0.5 seconds to a Y equal to its own height, plus this row's
    /// anchored Y, plus half the row height, plus 27.
    /// </summary>
    public void OnSelect()
    {
        Container.DOLocalMoveY(Container.sizeDelta.y + rectTransform.anchoredPosition.y + (rectTransform.sizeDelta.y / 2) +27, 0.5f);
    }

    public void SetTougiInfo(string levelInfo,Sprite monsterImg, int highScore)
    {
        LevelInfoGroup.SetActive(false);
        TabInfoGroup.SetActive(false);
        
        TowerName.text = levelInfo;
        TougiMonsterImg.sprite = monsterImg;
        TougiHighScore.text = highScore.ToString();
        // Any score above zero shows the clear mark.
        bool isClear = highScore > 0;
        SetClear(isClear);
    }

    public void OnClick()
    {
        BattleMenu.ClickInfoBtn(BtnID);
    }
}
