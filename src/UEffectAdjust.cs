/*
 * Before each render, copies the object's world position and its root's lossy scale into the
 * _Position and _Scale vectors of its renderer's materials. Start chooses shared or per-renderer
 * materials once, by isShareMat.
 */
using UnityEngine;

public class UEffectAdjust : MonoBehaviour
{
	private Material[] mats;
	public bool isShareMat=true;

	private Transform mTransRoot;
	private Transform trans;
	void Start ()
	{
		this.mTransRoot = base.transform.root;
		Renderer r = GetComponent<Renderer> ();
		if (r == null)
			return;

		if (isShareMat) {
			mats = r.sharedMaterials;
		} else {
			mats = r.materials;
		}
		trans = transform;
		r = null;
	}

	void OnWillRenderObject ()
	{
		if (mats == null)
			return;
		for (int i = 0; i < mats.Length; i++) {
			mats [i].SetVector ("_Position", trans.position);
			mats [i].SetVector ("_Scale",mTransRoot.lossyScale);
		}
	}
	
	
	
}
