// Stands in for the publisher's iOS native SDK types that the iOS bridge (IOSSDK, IOSSDKManager) names: its reply delegates and ad result codes.

/// <summary>
/// A native reply, handed on as its text.
/// </summary>
public delegate void OnServerCallback(string result);

/// <summary>
/// A share's success or failure, with nothing to hand on.
/// </summary>
public delegate void OnSendWeChatResult();

/// <summary>
/// The native ad result; 成功 is not 0, so a reply that does not parse (0) is no success.
/// </summary>
public enum AdResultCode
{
    成功 = 1,
}
