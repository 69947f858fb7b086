/// <summary>
/// Sound row: the name is the sound that USoundManager plays, the group its UDataSoundGroup name.
/// </summary>
public class UDataSoundProp : UDataBase
{
	public const string group_音效组 = "group";
	public string group { get; set; }

	/// <summary>
	/// Sound ids fall in 7000..7999.
	/// </summary>
	public const int MIN_ID = 7000;
	public const int MAX_ID = 7999;

	public override void InitValues()
	{
		AddValue( "id",id);
		AddValue( "name",name);
		AddValue(group_音效组, group);
	}
}
