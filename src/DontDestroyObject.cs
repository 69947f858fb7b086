using UnityEngine;

public class DontDestroyObject : MonoBehaviour
{
    // Use this for initialization
    void Awake()
    {

        // Keeps this object, with its children, alive across scene loads.
        DontDestroyOnLoad(gameObject);
    }
}
