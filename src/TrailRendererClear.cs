/*
 * Clears a TrailRenderer's old trail when its object is re-enabled before that trail would have
 * faded. It does this by shrinking the trail time briefly and restoring the full time in Update.
 */
using UnityEngine;

public class TrailRendererClear : MonoBehaviour
{
    private TrailRenderer rend;
    private float time;
    private float hideTime = 0;
    private bool isUpdate = false;

    void Awake()
    {
        rend = GetComponent<TrailRenderer>();

        if (rend == null) enabled = false;
        else
        {
            time = rend.time;
            isUpdate = false;
        }
    }

    void OnEnable()
    {
        if (Time.time - hideTime < time)
        {
            rend.time = 0.01f;
            isUpdate = true;
            // This makes Update restore the trail about 0.02 s later. For example, with time 1,
            // disabled at 10.0 and re-enabled at 10.4, hideTime becomes 9.42 and the full time
            // returns once Time.time passes 10.42.
            hideTime = Time.time - time + 0.02f;
        }
    }

    void OnDisable()
    {
        isUpdate = false;
        hideTime = Time.time;
    }

    void Update()
    {
        if (isUpdate)
        {
            if (Time.time - hideTime > time)
            {
                rend.time = time;
                isUpdate = false;
            }
        }
    }

}
