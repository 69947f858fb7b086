/*
 * Receives a payment result as a string message, parses it to an int and raises OnPayResultHandle
 * with it. Awake stores the instance in self and keeps its object across scene loads.
 */
using UnityEngine;

public delegate void OnPayHandleResult(int result ,int failErr , int failType);
public class UJavaInterface : MonoBehaviour {

    internal static UJavaInterface self;

    internal event OnPayHandleResult OnPayResultHandle;
    
    internal void testSuccess(int chargeId)
    {
        // Sends "1" through SendMessage to the components on this object, which reaches
        // handleResult here; chargeId is not used.
        SendMessage("handleResult", "1", SendMessageOptions.DontRequireReceiver);
    }

    void Awake()
    {
        self = this;
        DontDestroyOnLoad(gameObject);
    }

    internal   void  handleResult(string result)
    {
       
        int iResult;
        // Text that is not a number becomes -1, and the failErr and failType arguments are passed
        // as -1.
        if (!int.TryParse(result, out iResult))
            iResult = -1;

        DortanorLog.Log(  "handleResult|||||||||||||||| : " + result+"__"+iResult+"__"+OnPayResultHandle  );

        if (OnPayResultHandle!=null)
        {
            OnPayResultHandle(iResult, -1, -1);
        }
    }
}
