/*
 * Moves this transform by moveSpeed units per second in the chosen space, using scaled frame time,
 * so a zero time scale stops it.
 */
using UnityEngine;

public class DortanorMonoMove : MonoBehaviour
{
    [DortanorInspectorLabel("参考坐标系")]
    public Space moveSpace = Space.Self;
    [DortanorInspectorLabel("移动速度")]
    public Vector3 moveSpeed;

    private Transform trans;

    void Awake()
    {
        trans = transform;
    }

    void Update()
    {
        trans.Translate(moveSpeed * Time.deltaTime, moveSpace);
    }
}
