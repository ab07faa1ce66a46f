/*
 * Declares [Serializable] data structs so Unity can store them as fields and show them in the
 * Inspector. They cover ad delays, links and packages, discounts, promotions, rate and share
 * popups, page display entries, version strings and flocking settings. None of them has any
 * behaviour. Because they are structs, assigning one copies every field. List fields in the copy
 * still refer to the same list, though, so changing its contents affects both copies.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public struct AdsDelay
{
    public float AdToAdDelay;
    public float LevelCompletedDelay;
    public float LevelFailedDelay;
}

[System.Serializable]
public struct Caltavo
{
    public string Landscape_Link;
    public string Portrait_Link;
    public string PackageName;
}

[System.Serializable]
public struct Discount
{
    public bool isAvailable;
    public string DisCountText;
}

/// <summary>
/// Page defaults to PageType.None (0) when left unset, and both booleans default to false.
/// </summary>
[System.Serializable]
public struct DisplayPages
{
    public PageType Page;
    public Canvas DisplayCanvas;
    public GameObject DisplayPagePrefab;
    public GameObject Others;
    public bool InstantiatePage;
    public bool directpage;
}

[System.Serializable]
public struct ExitGame
{
    public string gameLink;
    public string gamePackage;
}

[System.Serializable]
public struct ExitPage
{
    public string Landscape_Link;
    public string Portrait_Link;
}

[System.Serializable]
public struct GameDiscount
{
    public List<int> unlockallsharks;
    public List<int> accessoriesunlock;
}

[System.Serializable]
public struct GamePromo
{
    public string Data;
    public string Promocode;
    public string PromoCodeExpityDate;
}

[System.Serializable]
public struct MenuAd
{
    public List<string> excludeMenuAds;
    public Caltavo CaltaVoAd;
}

[System.Serializable]
public struct MiniMoreGames
{
    public string folderLocation;
    public List<string> miniGamesPkg;
}

[System.Serializable]
public struct Promo
{
    public bool isEnabled;
    public int PromoCoins;
    public string PromoCode;
}

/// <summary>
/// When left unset, ratePopUpPlacement defaults to Tutorial (0), not None.
/// </summary>
[System.Serializable]
public struct RatePopUp
{
    public bool isEnabled;
    public List<int> levelNumbers;
    public string message;
    public int Coins;
    public RatePopUpPlacement ratePopUpPlacement;
}

[System.Serializable]
public struct Share
{
    public string FacebookShare;
    public string WhatsAppShare;
    public string TwitterShare;
}

[System.Serializable]
public struct SharePopUp
{
    public List<int> levelNumbers;
    public string message;
    public int Coins;
}

[System.Serializable]
public struct Version
{
    public string armv7;
    public string x86;
}

/// <summary>
/// Only fish appears in the Inspector. The remaining fields are public, so Unity still serializes
/// them, but [HideInInspector] keeps them out of view.
/// </summary>
[System.Serializable]
public struct FlockingFish
{
    public Transform fish;
    [HideInInspector]
    public Vector3 velocity;
    [HideInInspector]
    public Vector3 force;
    [HideInInspector]
    public float neighbourcount;
    [HideInInspector]
    public int pathindex;
    [HideInInspector]
    public Vector3 finalposition;
}

[System.Serializable]
public struct FlockingProps
{
    public GameObject FishPrefab;
    public float MaxVelocity;
    public bool RandomFishCount;
    public int MaxFishCount;
    public int MinFishCount;
}
