/// <summary>
///　数据发生改变事件
/// </summary>
public class UGameDataChanedEvent : UGameEvent
{
	/// <summary>
	/// Tag shared by every data-change event; UGameDataManager both registers and dispatches under
	/// it.
	/// </summary>
	internal const string EVENT_TAG = "LGameDataChanedEvent";

	public int dataId;

	public UGameDataChanedEvent (int  dataId) : base (EVENT_TAG) {
		this.dataId = dataId;
	}
    
	
	
}
