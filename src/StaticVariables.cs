/*
 * Declares shared enums and plain data structs used across the game: six-member sets for fields,
 * plots, plants and missions; banner sizes, water quality and light-shaft modes; holders for
 * native ad content and ad-request settings; interstitial states, ad networks and the Android
 * store. None of these types contain methods.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public enum Field
{
    Field1,
    Field2,
    Field3,
    Field4,
    Field5,
    Field6
}
public enum FieldD
{
    FieldD1,
    FieldD2,
    FieldD3,
    FieldD4,
    FieldD5,
    FieldD6
}
public enum Plot
{
    Plot1,
    Plot2,
    Plot3,
    Plot4,
    Plot5,
    Plot6
}
public enum PlotNumber
{
    Plot1,
    Plot2,
    Plot3,
    Plot4,
    Plot5,
    Plot6
}
public enum Plant
{
    Plant1,
    Plant2,
    Plant3,
    Plant4,
    Plant5,
    Plant6
}
public enum PlantD
{
    PlantD1,
    PlantD2,
    PlantD3,
    PlantD4,
    PlantD5,
    PlantD6
}

public enum Mission
{
    Mission1,
    Mission2,
    Mission3,
    Mission4,
    Mission5,
    Mission6
}
public enum MissionTag
{
    Mission1,
    Mission2,
    Mission3,
    Mission4,
    Mission5,
    Mission6
}
public enum BannerSize
{
    Banner,
    MediumRectangle,
    IABBanner,
    Leaderboard,
    SmartBanner
}
/// <summary>
/// Explicit values order the levels so that a larger number means higher quality: Low 0, Medium 1,
/// High 2.
/// </summary>
public enum WaterQuality { High = 2, Medium = 1, Low = 0 }
public enum LightShaftsShadowmapMode
{
    Dynamic,
    Static,
}
/// <summary>
/// Copying this struct duplicates its fields, but the ImageTextures list is a reference that the
/// copies share.
/// </summary>
public struct ContentAdThings
{
    public Texture2D AdChoicesLogo;
    public string AdvertiserText;
    public string BodyText;
    public string CallToActionText;
    public string HeadlineText;
    public List<Texture2D> ImageTextures;
    public Texture2D LogoTexture;
};
public struct AppInstallThings
{
    public Texture AdchoicesIcon;
    public Texture AppInstallIcon;
    public List<Texture2D> AllTextures;
    public string AppInstallHeadLineText;
    public string AppInstallBodyText;
    public string AppInstallPrice;
    public string AppInstallCallToAction;
    public string AppInstallStore;
};
[System.Serializable]
public enum MVAdCategory {
    /// <summary>
    /// The numbers are fixed explicitly, so casting to or from int keeps these codes stable even if
    /// members are reordered.
    /// </summary>
    MVAD_CATEGORY_ALL = 0,
    MVAD_CATEGORY_GAME = 1,
    MVAD_CATEGORY_APP = 2,
};
/// <summary>
/// Values start at 1, so default(MVAdSourceType), which is 0, matches no named member.
/// </summary>
public enum MVAdSourceType {
    MVAD_SOURCE_API_OFFER = 1, // mintegral offer
    MVAD_SOURCE_MY_OFFER = 2,  // MYOffer offer
    MVAD_SOURCE_FACEBOOK = 3,  // Facebook
    MVAD_SOURCE_MOBVISTA = 4,  // Mobvista
    MVAD_SOURCE_PUBNATIVE = 5, // Pubnative
    MVAD_SOURCE_ADMOB = 6,     // admob
    MVAD_SOURCE_MYTARGET = 7,  // mytarget
    MVAD_SOURCE_NATIVEX = 8,   // nativeX
    MVAD_SOURCE_APPLOVIN = 9,  // Applovin
};
public struct MVOfferWallAlertTips
{
    public string leftButtonTitle;
    public string rightButtonTitle;
    public string alertContent;
};
public struct MVOfferWallInfo
{
    public string adUnitId;
    public string userId;
    public MVOfferWallAlertTips alertTips;
    public MVAdCategory adCategory;
};
public struct MVInterstitialInfo
{
    public string adUnitId;
    public MVAdCategory adCategory;
};
public enum InterstitalState
{
    /// <summary>
    /// Unknown is member 0, so it is the state a field holds before anything is assigned.
    /// </summary>
    Unknown,
    Loaded,
    NotLoaded,
    Shown,
    Closed
};
public enum MVAdTemplateType
{
    MVAD_TEMPLATE_BIG_IMAGE = 2,   //  native ad with big image
    MVAD_TEMPLATE_ONLY_ICON = 3    //  native ad with only icon
};
/// <summary>
/// Serializable lets the Unity inspector show and edit this struct inside serialized fields such as
/// arrays.
/// </summary>
[System.Serializable]
public struct MVTemplate
{
    public MVAdTemplateType templateType;
    public int adsNum;
}
public struct MVNativeInfo
{
    public string adUnitId;
    public string fb_placement_id;
    public bool autoCacheImage;
    public MVAdCategory adCategory;
    public MVTemplate[] supportedTemplate;
};

public enum AdNetwork
{
    /// <summary>
    /// EMPTY is the first member, so an unassigned AdNetwork field holds it.
    /// </summary>
    EMPTY,
    ADMOBINTERSTITIAL,
    ADMOBHOUSEINTERSTITIAL,
    SABLOINTERSTITIAL,
    ADMOBREWARDEDVIDEO,
    UnityVideo,
    UnityRewardedVideo,
    MobvistaINTERSTITIAL,
    MobvistaRewarded

};
public enum AndroidStore
{
    Google,
    Amazon
};
