/// <summary>
/// 游戏事件
/// </summary>
public class UGameEvent
{
	/// <summary>
	///事件类型
	/// </summary>
	public string _TAG;


	/// <summary>
	/// 游戏事件
	/// </summary>
	/// <param name="tag"></param>
	public UGameEvent (string tag)
	{
		// Listeners are keyed by this tag in UGameEventDispatcher.
		_TAG = tag;
	}

}
