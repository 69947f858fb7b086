using UnityEngine;
using UnityEngine.UI;

public class LogCheck : MonoBehaviour
{
    private float tie = 0;
    void Awake()
    {
        tie = 0;
        DontDestroyOnLoad(this);
    }
    // Update is called once per frame
    void Update()
    {
        // The timer only grows while two or more touches are down and is not reset when they lift,
        // so the five seconds may add up over several holds.
        if (Input.touchCount >= 2)
        {
            tie += Time.deltaTime;
            // Reset before opening so the log does not reopen every frame while the touches stay
            // down.
            if (tie >= 5)
            {
                tie = 0;
                LogUI.ShowUI();
                return;
            }
        }
    }
}
