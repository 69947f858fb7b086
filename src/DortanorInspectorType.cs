/*
 * Names the inspector annotation kinds, including paired box start and end markers.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;


#region  [註記宣告]
public enum DortanorInspectorType
{
    NONE,
    LABEL,
    TAG,
    BUTTON,
    HIDE,
    BOX_START,
    BOX_END,
    BAR,
}
#endregion
