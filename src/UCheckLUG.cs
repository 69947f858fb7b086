/*
 * Keeps one UCheckLUG alive across scene loads: getInstance returns the copy registered in Start,
 * or searches the scene before Start has run.
 */
using UnityEngine;

class UCheckLUG : MonoBehaviour {

    internal static UCheckLUG instance;
    public static UCheckLUG getInstance()
    {
        if (instance != null)
            return instance;

        return FindObjectOfType<UCheckLUG>();
    }

    void Start()
    {
        Debug.LogError("UCheckLUG");
        DontDestroyOnLoad(gameObject);
        instance = this;
    }
    
	
	
}
