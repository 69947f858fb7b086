/*
 * Spins this transform each frame by scaled frame time in the chosen space. It uses per-axis Euler
 * speeds in degrees per second, or, when isAngle is set, turns about rotAxis at rotAngle degrees
 * per second.
 */
using UnityEngine;

public class DortanorMonoRotation : MonoBehaviour
{
    [DortanorInspectorLabel("参考坐标系")]
    public Space rotSpace = Space.Self;
    [DortanorInspectorLabel("轴旋转", keySet = "angle,True;rot,False")]
    public bool isAngle = false;

    [DortanorInspectorLabel("旋转速度", keyGet = "rot")]
    public Vector3 rotSpeed;

    [DortanorInspectorLabel("旋转轴", keyGet = "angle")]
    public Vector3 rotAxis;
    [DortanorInspectorLabel("旋转速度", keyGet = "angle")]
    public float rotAngle;

    Transform trans;

    void Awake()
    {
        trans = transform;
    }

    void Update()
    {
        if (isAngle)
        {
            trans.Rotate(rotAxis, rotAngle * Time.deltaTime, rotSpace);
        }
        else 
        {
            trans.Rotate(rotSpeed * Time.deltaTime, rotSpace);
        }
    }
}
