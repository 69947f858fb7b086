/*
 * Stays alive across scene loads and opens LogUI once touches with two or more fingers add up to
 * five seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class LogCheck : MonoBehaviour
{
    private float holdTime = 0;
    void Awake()
    {
        holdTime = 0;
        DontDestroyOnLoad(this);
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount >= 2)
        {
            // Time adds up across separate multi-touch holds and resets only when the panel opens.
            holdTime += Time.deltaTime;
            if (holdTime >= 5)
            {
                holdTime = 0;
                LogUI.ShowUI();
                return;
            }
        }
    }
}
