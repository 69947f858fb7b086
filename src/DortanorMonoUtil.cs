/*
 * Extension helpers for Unity transforms and game objects reset the local pose under a parent, set
 * a layer across a hierarchy and find children by path. The reset methods fill three static
 * scratch fields shared by all calls, then assign them to the transform.
 */
using UnityEngine;


public enum ResetLocalType
{
    NONE = 0,
    /// <summary>
    /// The values combine as bit flags: ALL is POS|ROT|SCALE and POS_ROT is POS|ROT.
    /// </summary>
    ALL = 7,
    POS = 1,
    ROT = 2,
    SCALE = 4,
    POS_ROT = 3,
}

public static class DortanorMonoUtil
{
    private static Vector3 pos;
    private static Vector3 scale;
    private static Quaternion quat;

    /// <summary> 重置pos,rot,scale至原點 (僅限子物件)</summary>
    public static void ResetLocal(this Transform tr)
    {
        pos.Set(0f, 0f, 0f);
        tr.localPosition = pos;
        quat.Set(0f, 0f, 0f, 1f);
        tr.localRotation = quat;
        scale.Set(1f, 1f, 1f);
        tr.localScale = scale;
    }
    /// <summary> 重置pos,rot,scale為父物件位置 (僅限子物件)</summary>
    public static void ResetLocal(this Transform tr, Transform parent)
    {
        // Setting parent keeps the world pose, so the local reset afterward snaps tr onto the
        // parent.
        tr.parent = parent;
        ResetLocal(tr);
    }
    /// <summary> 重置pos,rot或scale為父物件位置 (僅限子物件)</summary>
    public static void ResetLocal(this Transform tr, Transform parent, ResetLocalType resetType)
    {
        // Flagged parts are reset and the others keep their current local values; with POS_ROT,
        // scale stays unchanged.
        if ((resetType & ResetLocalType.POS) != 0)
            pos.Set(0f, 0f, 0f);
        else
            pos = tr.localPosition;

        if ((resetType & ResetLocalType.ROT) != 0)
            quat.Set(0f, 0f, 0f, 1f);
        else
            quat = tr.localRotation;

        if ((resetType & ResetLocalType.SCALE) != 0)
            scale.Set(1f, 1f, 1f);
        else
            scale = tr.localScale;

        // The values are read before reparenting, since the parent setter rewrites local values to
        // keep the world pose.
        tr.parent = parent;
        tr.localPosition = pos;
        tr.localRotation = quat;
        tr.localScale = scale;
    }

    /// <summary> 設定layer (僅限GameObject)</summary>
    public static void SetLayer(this GameObject obj, int layer)
    {
        // Recurses through every descendant; a null object does nothing.
        if (obj != null)
        {
            obj.layer = layer;
            Transform tr = obj.transform;
            for (int i = 0; i < tr.childCount; ++i)
            {
                SetLayer(tr.GetChild(i).gameObject, layer);
            }
        }
    }

    /// <summary>
    /// Finds the specified component. (only child)
    /// <para>[selfTr.Find]</para>
    /// </summary>
    public static T Find<T>(this Transform tr, string path)
        where T : Component
    {
        if (tr == null)
            return null;

        // The path is relative to tr and may use slashes; no match gives null.
        Transform result = tr.Find(path);
        if (result == null)
            return null;

        return result.GetComponent<T>();
    }

    /// <summary>
    /// Finds the specified object. (only child)
    /// <para>[selfTr.Find]</para>
    /// </summary>
    public static GameObject FindObj(this Transform tr, string path)
    {
        if (tr == null)
            return null;

        Transform result = tr.Find(path);
        if (result == null)
            return null;

        return result.gameObject;
    }

}
