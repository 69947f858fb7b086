/*
 * Shows a channel login button only when its type is Type360 and the current channel matches, and
 * starts the SDK login when it is clicked. Every button that has woken is kept in a static list.
 * RefreshButton applies the same rule to all of them and also hides them once the saved login flag
 * is 1.
 */
using USDKUtils;
using UnityEngine;
using System.Collections.Generic;

public class ChannelButton : MonoBehaviour 
{
	public TypeChannel m_type;

	/// <summary>
	/// No code shown removes entries, so destroyed buttons stay in the list and RefreshButton skips
	/// them with its null check.
	/// </summary>
	private static List<ChannelButton> s_listChannelButton = new List<ChannelButton>();

	public static void RefreshButton()
	{
		// A saved login flag of 1 hides all registered buttons; otherwise each shows as in Awake.
		bool hide = PlayerPrefManager.Instance.GetPlayerprefIntVal("Is360Login", 0) == 1;
		foreach (ChannelButton channelButton in s_listChannelButton)
		{
			if (channelButton != null)
			{
                channelButton.gameObject.SetActive(!hide && channelButton.m_type == TypeChannel.Type360 && UCommon.curChannel == UGameChannel.TW360超时空逃离);
			}
		}
	}
	
	public void Awake()
	{
		if (!s_listChannelButton.Contains(this))
		{
			s_listChannelButton.Add(this);
		}
		switch (m_type)
		{
            case TypeChannel.Type360:
                gameObject.SetActive(UCommon.curChannel == UGameChannel.TW360超时空逃离);
	            break;
		    default:
	            gameObject.SetActive(false);
	            break;
		}
	}

	public void OnClickChannel()
	{
		switch (m_type)
		{
		    case TypeChannel.Type360:
		        USDKManager.Instance.sdkInstance.Login();
		        break;
		}
	}
	public void OnEnable()
	{
		// Enabling one button refreshes every listed button, not only this one.
		RefreshButton();
	}
}
