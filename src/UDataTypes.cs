/*
 * Defines the enums for data table kinds, stuff kinds and currency kinds, each with explicit or
 * default integer values.
 */
using UnityEngine;

public enum UDataType
{
    未定义,
    UDataItem,
    UDataRole,
    UDataSkill,
    UDataBuff,
    UDataEquip,
    UDataShop,
    UDatapayConfig,
    UDataSoundGroup,
    UDataSoundProp,
    UDataNPC,
    UDataFood,
    UDataStuff,
    UDataLevel,
    UDataEnum,
    UDataGuide,
    UDataChapter,
    UDataEndLessLevel,
    UDataStage,
    UDataStory,
    UDataOptionalGuide,
    UDataTask,
}

public enum DataStuffType
{
    STUFF = 0,
    FOOD_STUFF = 1,
    FOOD = 2,
}

public enum CurrentType
{
    Diamond = 1,
    Coin = 2,
    Power = 3,
    challenge = 4,

    /// <summary>
    /// The values jump from 4 to 8, so code that stores these numbers must keep them as they are.
    /// </summary>
    PowerTime = 8,
    EndlessPowerTime = 9,
    NOAdsVip = 10,
}
