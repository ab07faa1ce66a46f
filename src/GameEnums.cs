/*
 * Declares the game's shared enumerations and one callback delegate. They cover decoration slots
 * and items, enemy and shark kinds, mission findables, targets and types, UI pages and popups, and
 * social, share, reward, exit, dialog, promo and ad options. Every enum numbers its members from
 * zero with no gaps, in the order they are declared. Stored or serialized integers therefore
 * depend on that order, and inserting a member shifts every value after it. The System import
 * supplies the [Serializable] attribute used on EnemyType, SharkType and RatePopUpPlacement.
 */
using System;

/// <summary>
/// Head, Tail and Hand share their names with the HeadDecors, TailDecors and HandDecors enums
/// below.
/// </summary>
public enum Decors
{
    Head = 0,
    Tail = 1,
    Hand = 2
}

/// <summary>
/// None is 0, so a field of this type that was never assigned reads as None.
/// </summary>
public enum HeadDecors
{
    None = 0,
    KingCrown = 1,
    TribleCrown = 2,
    PirateHat = 3,
    WitchHat = 4,
    HeadPhones = 5,
    LeafCrown = 6
}

public enum TailDecors
{
    None = 0,
    Shield = 1,
    Fan = 2,
    SwardBelt = 3,
    Boost = 4,
    Ornament = 5,
    Joker = 6,
    Belt = 7,
    Ring = 8
}

public enum HandDecors
{
    None = 0,
    ThorHammer = 1,
    Spoon = 2,
    SkateBoard = 3,
    MagicStick = 4,
    BaseBallStick = 5,
    AquaWeapon = 6,
    Sward = 7,
    WoodWeapon = 8,
    TapeRecorder = 9,
    RugbiBall = 10,
    Digger = 11,
    Axe = 12
}

/// <summary>
/// Shark1 to Shark10 take the values 22 to 31, while SharkType numbers the same ten from 0. For
/// example, Shark3 is 24 but SHARK3 is 2, so a direct integer cast between the two enums does not
/// line up.
/// </summary>
[Serializable]
public enum EnemyType
{
    SmallFish = 0,
    MediumFish = 1,
    LargeFish = 2,
    PiranhaFish = 3,
    Swimmers = 4,
    Police = 5,
    Diver = 6,
    SmallTurtle = 7,
    MediumTurtle = 8,
    LargeTurtle = 9,
    SmallCrab = 10,
    MediumCrab = 11,
    LargeCrab = 12,
    SmallJelly = 13,
    MediumJelly = 14,
    LargeJelly = 15,
    SmallOctopus = 16,
    MediumOctopus = 17,
    LargeOctopus = 18,
    LionFish = 19,
    Duck = 20,
    Bomb = 21,
    Shark1 = 22,
    Shark2 = 23,
    Shark3 = 24,
    Shark4 = 25,
    Shark5 = 26,
    Shark6 = 27,
    Shark7 = 28,
    Shark8 = 29,
    Shark9 = 30,
    Shark10 = 31,
    pufferFish = 32,
    seal = 33,
    Penguin = 34,
    ExtraLargeCrab = 35
}

[Serializable]
public enum SharkType
{
    SHARK1 = 0,
    SHARK2 = 1,
    SHARK3 = 2,
    SHARK4 = 3,
    SHARK5 = 4,
    SHARK6 = 5,
    SHARK7 = 6,
    SHARK8 = 7,
    SHARK9 = 8,
    SHARK10 = 9
}

/// <summary>
/// Its order differs from the decor enums: kingcrown is 0 here while KingCrown is 1 in HeadDecors,
/// and Axe is 25 here but 12 in HandDecors. Casting the integers between these enums therefore
/// gives the wrong item.
/// </summary>
public enum MissionFindables
{
    kingcrown = 0,
    shield = 1,
    thorhammer = 2,
    tribalhat = 3,
    fanblade = 4,
    PirateHat = 5,
    WitchHat = 6,
    HeadPhones = 7,
    LeafCrown = 8,
    SwordBelt = 9,
    Boost = 10,
    Ornament = 11,
    Joker = 12,
    Belt = 13,
    Ring = 14,
    Spoon = 15,
    SketeBoard = 16,
    MagicStick = 17,
    Baseballstick = 18,
    Aquaweapon = 19,
    Sword = 20,
    Woodweapon = 21,
    TapeRecorder = 22,
    Rugbyball = 23,
    Bigger = 24,
    Axe = 25
}

public enum MissionTarget
{
    distance = 0,
    time = 1,
    enemies = 2,
    gold = 3,
    diamonds = 4,
    score = 5,
    findables = 6
}

public enum MissionType
{
    Eat = 0,
    Swim = 1,
    Jump = 2,
    Earn = 3,
    Score = 4,
    Survive = 5,
    Find = 6,
    EatInSingleGo = 7,
    EatinTime = 8,
    EarnInSingleGo = 9
}

/// <summary>
/// None is 0, so an unassigned PageType, such as DisplayPages.Page, defaults to None.
/// </summary>
public enum PageType
{
    None = 0,
    SuperFanReward = 1,
    SuperFanRewClaim = 2,
    DailyBonus = 3,
    DailyBonusRewardPopup = 4,
    Menu = 5,
    GameFeedBack = 6,
    LanguageSelection = 7,
    FeedBack = 8,
    Rate = 9,
    Settings = 10,
    FeedBackSuggestion = 11,
    AboutPopup = 12,
    Store = 13,
    UpgradeSharkSelect = 14,
    SingleSharkUpgrade = 15,
    TailDecor = 16,
    HeadDecor = 17,
    HatDecor = 18,
    WingDecor = 19,
    Shop = 20,
    exitPage = 21,
    GetSharkpopup = 22,
    screenShotPopup = 23,
    PropUnlocker = 24,
    TwoLakhCoins = 25,
    BuyAllSharks = 26,
    buyAntarticaPopup = 27,
    buyBandraPopup = 28,
    promoCodePopup = 29,
    EnterNamePopup = 30,
    UpdateGamePopup = 31,
    enterSettingsNamePopup = 32,
    exitPageGame = 33,
    subscription = 34,
    subscriptionDetails = 35,
    gameDetails = 36,
    tempBonus = 37,
    EnterNamePopupGuest = 38
}

public enum ShowType
{
    Popup = 0,
    Alone = 1
}

public enum SocialEnumType
{
    Like = 0,
    Subscribe = 1,
    Follow = 2,
    FillowInsta = 3
}

public enum RequestPage
{
    Menu_Page = 0,
    Game_Page = 1
}

public enum RewardType_CaltaVo
{
    Revive = 0,
    DoubleReward = 1,
    IngameReward = 2,
    Coins = 3,
    Diamonds = 4,
    LCDoubleReward = 5,
    DailyBonusDoubeReward = 6,
    Unlock = 7,
    WatchToResume = 8
}

public enum ExitType
{
    BACK_BUTTON_WITH_OUT_AD = 0,
    BACK_BUTTON_WITH_AD = 1,
    BACK_BUTTON_WEBVIEW = 2
}

public enum NativeDialogType
{
    EXITPAGE = 0,
    PROMOPAGE = 1,
    SHAREPOPUP = 2,
    RATEPOPUP = 3,
    UPDATEPOPUP = 4,
    NONE = 5
}

public enum NativeShare
{
    FACEBOOK = 0,
    TWITTER = 1,
    WHATSAPP = 2,
    INSTAGRAM = 3,
    COMMON = 4
}

public enum PromoPlacement
{
    Menu = 0,
    Upgrade = 1,
    Shop = 2,
    LevelFail = 3
}

/// <summary>
/// Unlike the decor enums, None is the last member here (2), so a field that is never assigned
/// defaults to Tutorial (0).
/// </summary>
[Serializable]
public enum RatePopUpPlacement
{
    Tutorial = 0,
    Gameplay = 1,
    None = 2
}

public enum ADTYPE
{
    BANNER = 0,
    INTERSTITIAL = 1
}

/// <summary>
/// The callback takes no arguments and returns nothing. Invoking a null instance throws
/// NullReferenceException.
/// </summary>
public delegate void OnEndCallback();
