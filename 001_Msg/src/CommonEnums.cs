/// <summary>
/// Shared enumerations for battle, board, UI, language, coin and trophy data, each member with an
/// explicit value. Several end in an ENUM_COUNT member equal to the count of the zero-based values
/// before it, so it can size arrays or bound loops over them.
/// </summary>
public enum ActionType
{
    ATTACK = 0,
    SKILL = 1,
    KAKUSEI = 2,
}

public enum BattleAutoPlay
{
    MANUAL = 0,
    AUTO = 1,
    AUTOPLAYING = 2,
}

public enum BattleAutoStrategy
{
    STRATEGY_POWER = 0,
    STRATEGY_SAFE = 1,
    STRATEGY_NOSKILL = 2,
}

/// <summary>
/// FIRST to FOUR are the four party slots 0 to 3; ENUM_COUNT (4) is not a slot itself.
/// </summary>
public enum BattleCharacterPosition
{
    FIRST = 0,
    SECOND = 1,
    THIRD = 2,
    FOUR = 3,
    ENUM_COUNT = 4,
}

/// <summary>
/// Three enemy slots, LEFT 0 to RIGHT 2.
/// </summary>
public enum BattleEnemyPosition
{
    LEFT = 0,
    CENTER = 1,
    RIGHT = 2,
    ENUM_COUNT = 3,
}

public enum BattleOptionType
{
    MANUAL = 0,
    AUTO = 1,
}

public enum BlockType
{
    None = 0,
    Masu = 1,
    Player = 2,
    Npc = 3,
    Enemy = 4,
    Item = 5,
}

public enum CameraMode
{
    OutsideMode = 0,
    InsideMode_01 = 1,
    InsideMode_02 = 2,
    InsideMode_03 = 3,
    CustomCamera = 4,
}

public enum CharacterAnimactionStates
{
    Non = 0,
    Idle = 1,
    MovingUp = 2,
    MovingDown = 3,
    MovingLeft = 4,
    MovingRight = 5,
    Happy = 6,
    Sad = 7,
}

/// <summary>
/// DraVendingPage sizes its coin text array with (int)Ikusei, which is 4, and fills indices
/// Monokuma (0) through Kibou (3), so Ikusei gets no display slot there.
/// </summary>
public enum CoinType
{
    Monokuma = 0,
    GoldMonokuma = 1,
    Monomi = 2,
    Kibou = 3,
    Ikusei = 4,
}

public enum ConfirmModalType
{
    Tougi = 0,
    Tower = 1,
    Result = 2,
}

public enum FragmentType
{
    Red = 0,
    Blue = 1,
    Green = 2,
}

public enum GameDataFileTag
{
    Usami = 0,
    Trophy = 1,
    Coin = 2,
    ENUM_COUNT = 3,
}

public enum GoDirection
{
    None = 0,
    Up = 1,
    Down = 2,
    Left = 3,
    Right = 4,
}

/// <summary>
/// Values 0 to 11, with no count member.
/// </summary>
public enum LanguageDataGroup
{
    CharacterName = 0,
    CharacterNameShort = 1,
    CharacterInfo = 2,
    Battle = 3,
    BattleBadstatus = 4,
    SkillName = 5,
    SkillInfo = 6,
    Status = 7,
    IkuseiAll = 8,
    IkuseiCard = 9,
    IkuseiPresent = 10,
    IkuseiEquip = 11,
}

/// <summary>
/// Six language codes 0 to 5; ENUM_COUNT is 6.
/// </summary>
public enum LanguageKey
{
    JP = 0,
    US = 1,
    FR = 2,
    CN = 3,
    ZH = 4,
    KR = 5,
    ENUM_COUNT = 6,
}

public enum MapName
{
    MainMap = 0,
    Cottage = 1,
    BeachHouse = 2,
    Hospital = 3,
    DokkiriHouse = 4,
    ENUM_COUNT = 5,
}

public enum MasterSubDataKeys
{
    MapTileList = 0,
}

/// <summary>
/// Values run without gaps from 0 to 72, so name suffixes do not follow the number: BattleZako_100
/// is 62, right after EquipmentShop_5 at 61, and Unknow (72) is the last.
/// </summary>
public enum MasuType
{
    None = 0,
    Start_1 = 1,
    Start_2 = 2,
    Start_3 = 3,
    Entrance_1 = 4,
    Entrance_2 = 5,
    Entrance_3 = 6,
    Entrance_4 = 7,
    Entrance_5 = 8,
    Road = 9,
    Level_1 = 10,
    Level_2 = 11,
    Level_3 = 12,
    Level_4 = 13,
    Level_5 = 14,
    Ability = 15,
    AbilityDouble = 16,
    Event_1 = 17,
    Friend_1 = 18,
    BattleZako_1 = 19,
    BattleZako_2 = 20,
    BattleZako_3 = 21,
    BattleZako_4 = 22,
    BattleZako_5 = 23,
    BattleKyouteki_1 = 24,
    BattleKyouteki_2 = 25,
    BattleKyouteki_3 = 26,
    BattleKyouteki_4 = 27,
    BattleKyouteki_5 = 28,
    BattleBoss_1 = 29,
    BattleBoss_2 = 30,
    BattleBoss_3 = 31,
    BattleBoss_4 = 32,
    BattleBoss_5 = 33,
    BattleBoss_10 = 34,
    BattleBoss_20 = 35,
    BattleBoss_30 = 36,
    BattleBoss_40 = 37,
    BattleBoss_50 = 38,
    BattleBoss_60 = 39,
    Treasure_1 = 40,
    RandomTreasure_1 = 41,
    RandomTreasure_2 = 42,
    RandomTreasure_3 = 43,
    RandomTreasure_4 = 44,
    RandomTreasure_5 = 45,
    RandomTreasure_6 = 46,
    RandomTreasure_7 = 47,
    RandomTreasure_8 = 48,
    RandomTreasure_9 = 49,
    RandomTreasure_10 = 50,
    RandomTreasure_11 = 51,
    RandomTreasure_12 = 52,
    RandomTreasure_13 = 53,
    FreeCard_1 = 54,
    CardShop_1 = 55,
    EquipmentShop_0 = 56,
    EquipmentShop_1 = 57,
    EquipmentShop_2 = 58,
    EquipmentShop_3 = 59,
    EquipmentShop_4 = 60,
    EquipmentShop_5 = 61,
    BattleZako_100 = 62,
    BattleZako_101 = 63,
    BattleZako_102 = 64,
    BattleZako_103 = 65,
    BattleZako_104 = 66,
    BattleKyouteki_101 = 67,
    BattleKyouteki_102 = 68,
    BattleKyouteki_103 = 69,
    BattleKyouteki_104 = 70,
    BattleKyouteki_105 = 71,
    Unknow = 72,
}

/// <summary>
/// Default and Black share 0, so turning 0 into a name may give either, and a switch cannot hold
/// them as separate cases.
/// </summary>
public enum SeparatorColor
{
    Default = 0,
    Black = 0,
    Gray = 1,
    White = 2,
    Red = 3,
    Orange = 4,
    Yellow = 5,
    YellowGreen = 6,
    Green = 7,
    Cyan = 8,
    Blue = 9,
    Magenta = 10,
}

public enum SimpleFadeType
{
    InOut = 0,
    In = 1,
    Out = 2,
    In_NotCloseModla = 3,
}

public enum SpriteDictionaryTypes
{
    Sprite4_x_4 = 0,
}

public enum TargetGroup
{
    ENEMY = 0,
    ALLIES = 1,
    ALL = 2,
}

/// <summary>
/// Ordered Bronze 0 to Platinum 3, so a numeric comparison follows the tier order.
/// </summary>
public enum TrophyType
{
    Bronze = 0,
    Sliver = 1,
    Gold = 2,
    Platinum = 3,
}

public enum TurnSet
{
    PLAYER = 0,
    ENEMY = 1,
}

/// <summary>
/// None is -1 so the nine sizes keep indices 0 to 8; ENUM_COUNT (9) counts only those sizes.
/// </summary>
public enum YesNoSzieType
{
    None = -1,
    X800_Y360 = 0,
    X800_Y500 = 1,
    X800_Y800 = 2,
    X1000_Y360 = 3,
    X1000_Y500 = 4,
    X1000_Y800 = 5,
    X1200_Y360 = 6,
    X1200_Y500 = 7,
    X1200_Y800 = 8,
    ENUM_COUNT = 9,
}

public enum YesNoWindowType
{
    Square = 0,
    Rectangle = 1,
}
