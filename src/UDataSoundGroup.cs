/// <summary>
/// Sound group row: the name is the group that USoundManager.SetVolume and StopGroup address
/// ("UI", "FX", "Music").
/// </summary>
public class UDataSoundGroup : UDataBase
{
	/// <summary>
	/// Sound group ids fall in 6000..6999.
	/// </summary>
	public const int MIN_ID = 6000;
	public const int MAX_ID = 6999;

	public override void InitValues()
	{
		AddValue( "id",id);
		AddValue( "name",name);
	}
}
