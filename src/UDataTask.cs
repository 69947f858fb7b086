/// <summary>
/// Config row for one task, adding a description, icon, type, target number, refresh cost and
/// reward amount to UDataBase. Each property's column name is a paired constant, and InitValues
/// registers id, name and each property under it through AddValue. MIN_ID and MAX_ID give the id
/// range 19001 to 19999.
/// </summary>
public class UDataTask : UDataBase
{
	
  
	// Model Before : name 名称,describe 任务描述,taskIcon 任务Icon,taskType 任务类型,taskNum 任务数量,costDiamond 刷新消耗,awardNum 奖励钱币数	

	public const string describe_任务描述 = "describe";
	public string describe { get; set; }

	public const string taskIcon_任务Icon = "taskIcon";
	public string taskIcon { get; set; }

	public const string taskType_任务类型 = "taskType";
	public int taskType { get; set; }

	public const string taskNum_任务数量 = "taskNum";
	public int taskNum { get; set; }

	public const string costDiamond_刷新消耗 = "costDiamond";
	public int costDiamond { get; set; }

	public const string awardNum_奖励钱币数 = "awardNum";
	public int awardNum { get; set; }

	public const int MIN_ID = 19001;
	public const int MAX_ID = 19999;

	public override void InitValues()
	{
		AddValue( "id",id);
		AddValue( "name",name);
		AddValue(describe_任务描述, describe);
		AddValue(taskIcon_任务Icon, taskIcon);
		AddValue(taskType_任务类型, taskType);
		AddValue(taskNum_任务数量, taskNum);
		AddValue(costDiamond_刷新消耗, costDiamond);
		AddValue(awardNum_奖励钱币数, awardNum);
	}

	
}
