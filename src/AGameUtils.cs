using UnityEngine;

/// <summary>
/// Store and mail links built from GameConstants.
/// </summary>
public static class AGameUtils
{
	public static void rateUsLink()
	{
		Application.OpenURL("market://details?id=" + GameConstants.PACKAGE_NAME);
	}

	public static void SendFeedbackMail()
	{
		string subject = System.Uri.EscapeDataString(GameConstants.EMAIL_SUBJECT + " " + GameConstants.EMAIL_VERSION);
		Application.OpenURL("mailto:" + GameConstants.EMAIL_ID + "?subject=" + subject);
	}
}
