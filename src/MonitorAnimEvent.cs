/*
 * Forwards each OnAnimatorEvent call to the callback last set by InitEvent.
 */
using UnityEngine;

public class MonitorAnimEvent : MonoBehaviour
{
	System.Action OnEvent = null;
	public void InitEvent(System.Action animEvent) {
		OnEvent = animEvent;
	}

	public void OnAnimatorEvent() {
		if(OnEvent != null) OnEvent();
	}
}
