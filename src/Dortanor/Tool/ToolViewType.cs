/*
 * Lists the tool panel views: tool, log, time scale and frame rate.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Dortanor.Tool
{
    enum ToolViewType
    {
        TOOL,
        LOG,
        TIME_SCALE,
        FPS,
    }

}
