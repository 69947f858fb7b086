// Stand-in for the DOTween tween library: the prefab-authored tween component, restarted by the game.
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        // Views author no tween on this component, so there is nothing to play again.
        public void DORestart()
        {
        }
    }
}
