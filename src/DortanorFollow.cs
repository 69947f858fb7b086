/*
 * Copies a target's position on the chosen axes, and optionally its rotation, onto this transform
 * every frame, in world or local space. Start records this object's own position so that axes
 * which are not followed keep their starting values.
 */
using UnityEngine;

public class DortanorFollow : MonoBehaviour
{
    [DortanorInspectorLabel("全局坐标", toolTip = "全局坐标还是局部坐标")]
    public bool isGlobal = true;
    [DortanorInspectorLabel("是否旋转")]
    public bool isRot = true;

    [DortanorInspectorLabel("跟随坐标轴X")]
    [DortanorInspectorBoxStart(false)]
    public bool isPosX = true;
    [DortanorInspectorLabel("跟随坐标轴Y")]
    public bool isPosY = true;
    [DortanorInspectorBoxEnd]
    [DortanorInspectorLabel("跟随坐标轴Z")]
    public bool isPosZ = true;

    [DortanorInspectorButton("应用", "SetFollow")]
    [DortanorInspectorLabel("跟随对象")]
    public Transform target;

    private Vector3 selfVec;
    private Transform self;

    void Start()
    {
        self = transform;
        // Without a target the component disables itself, though Start still records the starting
        // position.
        if (target == null) { enabled = false; }

        if (isGlobal) { selfVec = self.position; }
        else { selfVec = self.localPosition; }
    }

    void Update()
    {
        if (target == null) { DortanorLog.Error("跟随目标为空"); return; }

        if (isPosX || isPosY || isPosZ)
        {
            Vector3 v;
            if (isGlobal) { v = target.position; }
            else { v = target.localPosition; }

            if (isPosX) selfVec.x = v.x;
            if (isPosY) selfVec.y = v.y;
            if (isPosZ) selfVec.z = v.z;
        }

        if (isGlobal)
        {
            self.position = selfVec;
            if (isRot) self.rotation = target.rotation;
        }
        else
        {
            self.localPosition = selfVec;
            if (isRot) self.localRotation = target.localRotation;
        }
    }

    void SetFollow()
    {
        // Called by the inspector button declared on target. It re-reads the starting position and
        // applies the follow at once, even while the component is disabled.
        Start();
        Update();
    }
}
