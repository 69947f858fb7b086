/// <summary>
/// Config row for one stuff entry, extending UDataBase with typed properties for section, type,
/// level and count limits, the next stuff, timings, gold, opening level, audio and icon names. Each
/// property has a paired constant holding its column name, and InitValues passes id, name and every
/// property under that name to AddValue. MIN_ID and MAX_ID bound ids to 10000 through 10999.
/// DataManagerFood drops the MIN_ID row and filters with &lt;= MIN_ID. StuffType is a string whose
/// part before '_' DataManagerFood parses as the numeric type.
/// </summary>
public class UDataStuff : UDataBase
{
	
  
	// Model Before : Name 名称 ,对齐类,section 区间,StuffType_原料类型 是否替换图标,addNum 每级增加数量,foodIcon 成品图标,priority 优先级,levelMax 最大等级,countMax	最大数量,modelType 模型类型,nextStuff 下级原料,makeTime 制作时间,failTime 损坏时间,goldNum 金币数,openLevel 开放关卡,cookAudio 蒸煮音效,countDownAudio 倒计时音效,lvSprite 等级图片,StuffIcon 原料图片,ripeFoodIcon 成熟图片,bgIcon 背景图	

	public const string section_区间 = "section";
	public int section { get; set; }

	public const string StuffType_原料类型_是否替换图标 = "StuffType";
	public string StuffType { get; set; }

	public const string addNum_每级增加数量 = "addNum";
	public int addNum { get; set; }

	public const string foodIcon_成品图标 = "foodIcon";
	public string foodIcon { get; set; }

	public const string priority_优先级 = "priority";
	public int priority { get; set; }

	public const string levelMax_最大等级 = "levelMax";
	public int levelMax { get; set; }

	public const string countMax_最大数量 = "countMax";
	public int countMax { get; set; }

	public const string modelType_模型类型 = "modelType";
	public int modelType { get; set; }

	public const string nextStuff_下级原料 = "nextStuff";
	public int nextStuff { get; set; }

	public const string makeTime_制作时间 = "makeTime";
	public string makeTime { get; set; }

	public const string failTime_损坏时间 = "failTime";
	public float failTime { get; set; }

	public const string goldNum_金币数 = "goldNum";
	public string goldNum { get; set; }

	public const string openLevel_开放关卡 = "openLevel";
	public int openLevel { get; set; }

	public const string cookAudio_蒸煮音效 = "cookAudio";
	public string cookAudio { get; set; }

	public const string countDownAudio_倒计时音效 = "countDownAudio";
	public string countDownAudio { get; set; }

	public const string lvSprite_等级图片 = "lvSprite";
	public string lvSprite { get; set; }

	public const string StuffIcon_原料图片 = "StuffIcon";
	public string StuffIcon { get; set; }

	public const string ripeFoodIcon_成熟图片 = "ripeFoodIcon";
	public string ripeFoodIcon { get; set; }

	public const string bgIcon_背景图 = "bgIcon";
	public string bgIcon { get; set; }

	public const int MIN_ID = 10000;
	public const int MAX_ID = 10999;

	public override void InitValues()
	{
		AddValue( "id",id);
		AddValue( "name",name);
		AddValue(section_区间, section);
		AddValue(StuffType_原料类型_是否替换图标, StuffType);
		AddValue(addNum_每级增加数量, addNum);
		AddValue(foodIcon_成品图标, foodIcon);
		AddValue(priority_优先级, priority);
		AddValue(levelMax_最大等级, levelMax);
		AddValue(countMax_最大数量, countMax);
		AddValue(modelType_模型类型, modelType);
		AddValue(nextStuff_下级原料, nextStuff);
		AddValue(makeTime_制作时间, makeTime);
		AddValue(failTime_损坏时间, failTime);
		AddValue(goldNum_金币数, goldNum);
		AddValue(openLevel_开放关卡, openLevel);
		AddValue(cookAudio_蒸煮音效, cookAudio);
		AddValue(countDownAudio_倒计时音效, countDownAudio);
		AddValue(lvSprite_等级图片, lvSprite);
		AddValue(StuffIcon_原料图片, StuffIcon);
		AddValue(ripeFoodIcon_成熟图片, ripeFoodIcon);
		AddValue(bgIcon_背景图, bgIcon);
	}

	
}
