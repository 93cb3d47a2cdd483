/*
 * Behavior objects that pair a card type with a description string. Card.ReplaceMasuType chooses
 * one of these classes by name and stores the instance. Classes with a parameter constructor take
 * the type from the caller, so one class serves every type that shares that name part.
 * Parameterless classes hard-code a single type. The base constructor fills in a default
 * description, which descriptSelf logs.
 */
using Cysharp.Text;
using UnityEngine;

/// <summary>
/// カードの種類と行動の管理
/// </summary>
public abstract class CardBehaviorBase : CardBehavior
{
    /// <summary>
    /// カードの種類
    /// </summary>
    public DraIkuseiEnums.Card cardType;

    /// <summary>
    /// Text logged by descriptSelf; it is set once, in the constructor.
    /// </summary>
    string descript;

    /// <summary>
    /// コンストラクター
    /// </summary>
    /// <param name="newType">
    /// カードの種類
    /// </param>
    /// <param name="newDescript">
    /// カードの説明文
    /// </param>
    public CardBehaviorBase(DraIkuseiEnums.Card newType, string newDescript = "")
    {
        cardType = newType;
        // A description of one character or less, including the empty default, is replaced by
        // generated text such as "#Card Type : IKUSEI_CARD_Kibou Card". newDescript must not be
        // null, because its Length is read directly.
        if (newDescript.Length > 1)
        {
            descript = newDescript;
        }
        else
        {
            descript = ZString.Format("#Card Type : {0} Card", newType.ToString());
        }
    }

    /// <summary>
    /// 説明文を表示する
    /// </summary>
    public void descriptSelf()
    {
        Debug.Log(descript);
    }

    /// <summary>
    /// 種類を返す
    /// </summary>
    /// <returns>
    /// このカードの種類
    /// </returns>
    public DraIkuseiEnums.Card getType()
    {
        return cardType;
    }
}

/// <summary>
/// 進むカード
/// </summary>
public class SusumuBehaviorCard : CardBehaviorBase
{
    /// <summary>
    /// Takes its type from the caller, so every card type whose third name part is Susumu resolves
    /// here and keeps its own value.
    /// </summary>
    public SusumuBehaviorCard(DraIkuseiEnums.Card type)
    : base(type)
    {
    }
}

/// <summary>
/// Works like SusumuBehaviorCard for names whose third part is BaisokuSusumu. BaisokuSusumuCard
/// reads the trailing number of that same name.
/// </summary>
public class BaisokuSusumuBehaviorCard:CardBehaviorBase
{
    public BaisokuSusumuBehaviorCard(DraIkuseiEnums.Card type)
    : base(type)
    {
    }
}

public class KibouBehaviorCard : CardBehaviorBase
{
    /// <summary>
    /// Parameterless, so ReplaceMasuType creates it with no arguments and its type is always
    /// IKUSEI_CARD_Kibou.
    /// </summary>
    public KibouBehaviorCard()
    : base(DraIkuseiEnums.Card.IKUSEI_CARD_Kibou)
    {
    }
}

public class DeaiBehaviorCard : CardBehaviorBase
{
    public DeaiBehaviorCard()
    : base(DraIkuseiEnums.Card.IKUSEI_CARD_Deai)
    {
    }
}

public class SayonaraBehaviorCard : CardBehaviorBase
{
    public SayonaraBehaviorCard()
    : base(DraIkuseiEnums.Card.IKUSEI_CARD_Sayonara)
    {
    }
}

public class TakatobiBehaviorCard : CardBehaviorBase
{
    public TakatobiBehaviorCard()
    : base(DraIkuseiEnums.Card.IKUSEI_CARD_Takatobi)
    {
    }
}

public class MaasukuBehaviorCard : CardBehaviorBase
{
    public MaasukuBehaviorCard()
    : base(DraIkuseiEnums.Card.IKUSEI_CARD_Maasuku)
    {
    }
}

public class SeikouBehaviorCard : CardBehaviorBase
{
    public SeikouBehaviorCard()
    : base(DraIkuseiEnums.Card.IKUSEI_CARD_Seikou)
    {
    }
}

public class MasubaiBehaviorCard : CardBehaviorBase
{
    public MasubaiBehaviorCard()
    : base(DraIkuseiEnums.Card.IKUSEI_CARD_Masubai)
    {
    }
}

public class FuukatsuBehaviorCard : CardBehaviorBase
{
    public FuukatsuBehaviorCard()
    : base(DraIkuseiEnums.Card.IKUSEI_CARD_Fuukatsu)
    {
    }
}

public class SyoopueidouBehaviorCard : CardBehaviorBase
{
    public SyoopueidouBehaviorCard()
    : base(DraIkuseiEnums.Card.IKUSEI_CARD_Syoopueidou)
    {
    }
}

public class OkanemochiBehaviorCard : CardBehaviorBase
{
    public OkanemochiBehaviorCard()
    : base(DraIkuseiEnums.Card.IKUSEI_CARD_Okanemochi)
    {
    }
}

/// <summary>
/// Parameterized so that each island variant keeps its own type. ShimaDensouCard parses that type's
/// trailing number as an island index.
/// </summary>
public class ShimaDensouBehaviorCard : CardBehaviorBase
{
    public ShimaDensouBehaviorCard(DraIkuseiEnums.Card type)
    : base(type)
    {
    }
}

public class DokodemoBehaviorCard : CardBehaviorBase
{
    public DokodemoBehaviorCard()
    : base(DraIkuseiEnums.Card.IKUSEI_CARD_Dokodemo)
    {
    }
}

public class MokudekichiBehaviorCard : CardBehaviorBase
{
    public MokudekichiBehaviorCard()
    : base(DraIkuseiEnums.Card.IKUSEI_CARD_Mokudekichi)
    {
    }
}

/// <summary>
/// Keeps the caller's type so that PropertyupCard can read which stat the name's last part selects.
/// </summary>
public class PropertyupBehaviorCard : CardBehaviorBase
{
    public PropertyupBehaviorCard(DraIkuseiEnums.Card type)
    : base(type)
    {
    }
}

/// <summary>
/// Keeps the caller's type, whose integer id PropertyupTmpCard uses to look up the card's display
/// name.
/// </summary>
public class PropertyupTmpBehaviorCard : CardBehaviorBase
{
    public PropertyupTmpBehaviorCard(DraIkuseiEnums.Card type)
    : base(type)
    {
    }
}

public class HpRecoverBehaviorCard : CardBehaviorBase
{
    public HpRecoverBehaviorCard()
    : base(DraIkuseiEnums.Card.IKUSEI_CARD_HpRecover)
    {
    }
}

public class ShinsennaSakeBehaviorCard : CardBehaviorBase
{
    public ShinsennaSakeBehaviorCard()
    : base(DraIkuseiEnums.Card.IKUSEI_CARD_ShinsennaSake)
    {
    }
}

public class KusaatanaSakeBehaviorCard : CardBehaviorBase
{
    public KusaatanaSakeBehaviorCard()
    : base(DraIkuseiEnums.Card.IKUSEI_CARD_KusaatanaSake)
    {
    }
}

public class HatasichoBehaviorCard : CardBehaviorBase
{
    public HatasichoBehaviorCard()
    : base(DraIkuseiEnums.Card.IKUSEI_CARD_Hatasicho)
    {
    }
}

public class CardSelecter : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
}
