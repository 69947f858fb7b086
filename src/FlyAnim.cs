/*
 * Moves this object toward a target each frame and, once close, deactivates itself and passes its
 * transform to the callback.
 */
using System;
using UnityEngine;

public class FlyAnim : MonoBehaviour
{
	private Transform targetTran = null;
	private System.Action<Transform> OnMoveEnd = null;
	private bool isStart = true;
   public void InitTargetTran(Transform target, System.Action<Transform> OnMoveEnd){
		this.OnMoveEnd = OnMoveEnd;
		this.targetTran = target;
		isStart = true;
	}

	private void Update() {
		if(!isStart || targetTran == null) return;
		// Covering a fixed share of the remaining distance each frame never lands exactly, hence
		// the 0.1 distance cut-off below.
		this.transform.position = Vector3.Lerp(this.transform.position, targetTran.position, Time.deltaTime * 4);

		if(Vector3.Distance(this.transform.position, targetTran.position) <= 0.1f) {
			isStart = false;
			this.gameObject.SetActive(false);
			if(OnMoveEnd != null) OnMoveEnd(this.transform);
		}

	}
}
