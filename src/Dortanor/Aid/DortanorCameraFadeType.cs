/*
 * Marks a camera fade direction, in or out, numbered from one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


namespace Dortanor.Aid
{
    public enum DortanorCameraFadeType
    {
        In = 1,
        Out = 2,
    }

}
