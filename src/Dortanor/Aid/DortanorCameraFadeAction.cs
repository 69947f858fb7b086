using UnityEngine;

namespace Dortanor.Aid
{
    /// <summary>
    /// 相机淡入淡出演出的基类：开启、更新(进度)、绘制、结束
    /// </summary>
    public abstract class DortanorCameraFadeAction
    {
        protected abstract void OnFade();

        protected abstract void OnUpdate(float progressVal);

        public abstract void OnGUI(Rect guiRect);

        protected abstract void OnEnd();
    }
}
