/*
 * Waits one frame, then fills the attached UILabel with the telecom channel id (when the Android
 * plugin is present) and a line of SDK type, channel and package name separated by slashes.
 */
using UnityEngine;
using System.Collections;
using System.Text;

public class CheckChannel : MonoBehaviour {

	


	IEnumerator Start ()
	{
		yield return null;

		string payType = BuildManager.GetSDKType();
		string channel = BuildManager.GetChannel();
		string packge = BuildManager.GetPacketName();

		StringBuilder sb = new StringBuilder();
				
		if(Singleton<SingleAndroidPluginSdk>.Instance.AndriodPluginSdk != null)
		{
			sb.AppendLine("TelecomChannelId:" + Singleton<SingleAndroidPluginSdk>.Instance.AndriodPluginSdk.GetTelecomChannelId());
		}
				
		sb.AppendLine(payType + "/" + channel + "/" + packge);


		GetComponent<UILabel>().text = sb.ToString();
		GetComponent<UILabel>().MakePixelPerfect();	


	}
	
}
