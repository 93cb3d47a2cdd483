/*
 * Represents one character on the battle field, on either the player or the enemy side. One
 * SetData overload builds an enemy from BattleUiEnemyData, the other builds a party member from
 * its growth data; both wrap the stats in a BattleProperty tied to this slot. UpdateStatus tweens
 * the HP and MP text from the numbers currently shown to the property's values and moves the
 * special gauge to its stat divided by 100. DoDamageAnimation shakes and flashes the image and
 * then calls CheckIsDead, which hides enemies at zero or less HP. SetSelectAble slides player
 * slots up 45 units when they can be chosen and back down when they cannot.
 */
using DG.Tweening;
using DraCharacterSkill;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static CharacterPropertyBase;

public class BattleCharacterSlot : MonoBehaviour
{
    public RectTransform selfRectTransform;
    public GameObject OnSelect;
    public Button SelectArea;
    public Image CharacterImage;
    public CanvasGroup CharacterImageCanvasGroup;
    public Image Shadow;

    public List<SkillNamePack> UsableSkillList;
    public BattleProperty Property;
    public Image Type;

    //Status
    public GameObject StatusContainer;
    public TextMeshProUGUI Name;
    public TextMeshProUGUI Lv;
    public TextMeshProUGUI Hp;
    public TextMeshProUGUI Mp;
    public Image SpecialSkillProcess;

    public DRAUserData.CharacterIkuseiData Data;

    [SerializeField]
    public BattleUiEnemyData EnemyData;


    public DraIkuseiEnums.PartyIndex Position;
    public TurnSet CharacterGroup;
    public void Start()
    {
        // Start replaces any assigned value with this object's own RectTransform; SetSelectAble
        // reads it for the slide.
        selfRectTransform = GetComponent<RectTransform>();
    }

    public string GetCharacterName()
    {
        return Name.text;
    }

    public void SetData(BattleUiEnemyData data, TurnSet characterGroup = TurnSet.ENEMY)
    {
        EnemyData = data;
        CharacterGroup = characterGroup;
        data.newProperty.ReSetCurrentHp();
        // The enemy's BattleProperty is built from the data's property only after ReSetCurrentHp
        // has been called on it.
        Property = new BattleProperty(this, data.newProperty, data.newUsableSkillList);
        Name.text = data.Name;
        UsableSkillList = data.newUsableSkillList;

        // UpdateStatus parses the Hp and Mp text as tween start values, so on this path those
        // labels must already hold whole numbers.
        UpdateStatus();


    }

    public void SetData(DRAUserData.CharacterIkuseiData data, Sprite charaType, int position,  bool isIkusei, TurnSet characterGroup = TurnSet.PLAYER)
    {
        CharacterGroup = characterGroup;
        Data = data;
        // The int is cast to the enum without a range check.
        Position = (DraIkuseiEnums.PartyIndex)position;
        UsableSkillList = data.LearnedSkills.LeranedSkills;
        Property = new BattleProperty(this, data.GetFullProperty(isIkusei), UsableSkillList);

        if (Name != null)
        {
            Name.text = CommonTextManager.Instance.GetCharacterNameShort(data.CharacterInfo.Name);
        }
        if (Lv != null)
        {
            Lv.text = Property.GetBP().GetLv().ToString();
        }
        if (Hp != null)
        {
            Hp.text = Property.GetBP().GetCurrentHp().ToString();
        }
        if (Mp != null)
        {

            Mp.text = Property.GetBP().GetCp().ToString();
        }

        // Example: a stat of 50 fills half the gauge; unlike UpdateStatus there is no explicit
        // clamp here.
        SpecialSkillProcess.fillAmount = (Property.GetBP().GetKakusei() / 100f);

        if (Type != null)
        {
            Type.sprite = charaType;
        }
        CharacterImage.sprite = CharacterDataManager.Instance.GetCharacterByRareAndId(data.CharacterInfo.CardRarity,
            data.CharacterInfo.SpriteId.PadLeft(3, '0'));
    }

    public void AddSkillProcess(float value)
    {
        // The value is added in fill units, so 0.1 adds a tenth of the bar.
        SpecialSkillProcess.fillAmount += value;
    }

    public void SetSelectAble(bool selectAble)
    {
        if (OnSelect != null)
        {

            if (this.CharacterGroup == TurnSet.PLAYER)
            {
                // A local y is tweened from 0 to 45 over 0.35 seconds, and each update writes it
                // into the anchored position while keeping x.
                float y = 0;
                if (selectAble)
                {
                    DOTween.To(() => y, param => y = param, 45f, 0.35f).SetEase(Ease.InOutQuart).OnUpdate(() =>
                    {
                        selfRectTransform.anchoredPosition = new Vector2(selfRectTransform.anchoredPosition.x, y);
                    });

                }
                else
                {
                    // Only a slot that has been raised is lowered, and the tween always starts
                    // from 45 whatever height the slot has reached.
                    if (selfRectTransform.anchoredPosition.y > 0)
                    {

                        y = 45;
                        DOTween.To(() => y, param => y = param, 0f, 0.25f).SetEase(Ease.InOutQuart).OnUpdate(() =>
                        {
                            selfRectTransform.anchoredPosition = new Vector2(selfRectTransform.anchoredPosition.x, y);
                        });
                    }

                }


            }





            // The marker is toggled for both sides; if OnSelect is null the whole method does
            // nothing, including the slide.
            OnSelect.SetActive(selectAble);
        }
    }

    public void SetVisiable(bool isVisiable)
    {
        CharacterImage.gameObject.SetActive(isVisiable);
        Shadow.gameObject.SetActive(isVisiable);
    }


    public void UpdateStatus(BattleProperty newBattleProperty = null)
    {
        Debug.Log("currentSkillStates:" + Property.currentSkillStates.Count);
        if (Hp != null)
        {
            // int.Parse throws if the label holds anything other than an integer.
            var oldHp = int.Parse(Hp.text);
            DOTween.To(() => oldHp, param => oldHp = param, Property.GetBP().GetCurrentHp(), 0.45f)
                .SetEase(Ease.InQuart).OnUpdate(() =>
                {
                    Hp.text = oldHp.ToString();
                });
        }



        if (Mp != null)
        {
            var oldMp = int.Parse(Mp.text);
            DOTween.To(() => oldMp, param => oldMp = param, Property.GetBP().GetCp(), 0.45f)
                .SetEase(Ease.InQuart).OnUpdate(() =>
                {
                    Mp.text = oldMp.ToString();
                });

        }
        if (SpecialSkillProcess != null)
        {
            // Example: a stat of 150 gives a full gauge of 1, and 0 or any negative value gives 0.
            var value = Property.GetBP().GetKakusei() > 0 ? Mathf.Min(Property.GetBP().GetKakusei() / 100f,1) : 0f;
            DOTween.To(() => SpecialSkillProcess.fillAmount, param => SpecialSkillProcess.fillAmount = param, value, 0.45f)
                .SetEase(Ease.InQuart);
        }

        if (newBattleProperty != null)
        {
            Debug.Log("Update Property");
            // The skill states are updated after the tweens have started, and only when a new
            // property is passed.
            Property.UpdateCurrentSkillStates(newBattleProperty);
        }
    }

    public void CheckIsDead()
    {
        // Zero or negative HP hides an enemy's image and shadow; player slots stay visible.
        if (Property.GetBP().GetCurrentHp() <= 0)
        {
            switch (this.CharacterGroup)
            {
                case TurnSet.PLAYER:
                    break;
                case TurnSet.ENEMY:
                    SetVisiable(false);
                    break;
            }

        }


    }
    public void DoDamageAnimation()
    {
        CharacterImage.transform.DOShakePosition(0.5f, 20, vibrato: 180, randomness: 90, snapping: false, fadeOut: true);

        // The alpha drops to 0.25 at once and tweens back to 1 over half a second; only when that
        // tween completes does the death check run.
        CharacterImageCanvasGroup.alpha = 0.25f;

        DOTween.To(() => CharacterImageCanvasGroup.alpha, param => CharacterImageCanvasGroup.alpha = param, 1, 0.5f)
            .SetEase(Ease.InOutBounce).SetLoops(1, LoopType.Yoyo).OnComplete(() =>
            {
                
                CheckIsDead();
            });

    }

    public string GetBattleName()
    {
        // Example: an enemy at position 2 is named "ENEMY_2".
        return $"{CharacterGroup.ToString()}_{(int)Position}";
    }

    public void SetSelectAbleAreaVisiable(bool isVisiable)
    {
        if (Property.GetBP().GetCurrentHp() > 0)
        {
            SelectArea.gameObject.SetActive(isVisiable);
        }
        else
        {
            SelectArea.gameObject.SetActive(false);
        }


    }

    public void SetSelectAbleAreaVisiableOnlyDead()
    {
        // Only HP of exactly zero shows the area; a negative value hides it, unlike the "greater
        // than zero" test above.
        if (Property.GetBP().GetCurrentHp() == 0)
        {
            SelectArea.gameObject.SetActive(true);
        }
        else
        {
            SelectArea.gameObject.SetActive(false);
        }
    }

    public Boolean IsAlive() {
        // A slot with no property yet counts as not alive.
        return this.Property != null && this.Property.GetBP().m_currentHp > 0;
    }

}
