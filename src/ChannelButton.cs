/*
 * Shows this button only for the IsQihoo channel, sets its sprite on enable, starts SDK login on
 * click, and hides channelButton once a channel login succeeds.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChannelButton : MonoBehaviour {

	public Button channelButton;
	public enum ChannelIcon
	{
		None = -1,
		/// <summary>
		/// Follows None = -1, so its value is 0 and it picks ChannelIcons[0].
		/// </summary>
		QIHU360
	}
	private ChannelIcon icontype;
	public Sprite[] ChannelIcons;
	/// <summary>
	/// Kept in a field so OnDestroy removes the same delegate; it stays null on other channels.
	/// </summary>
	private System.Action<bool> onChannelLogin;
	public void Awake()
	{
		if (LChannelID.IsQihoo) {
			icontype = ChannelIcon.QIHU360;
			gameObject.SetActive(true);
			onChannelLogin = (success) => {
				if(success)
                	channelButton.gameObject.SetActive (false);
			};
			LJoymeng.OnChannelLoginListener += onChannelLogin;
		}
		else {
			icontype = ChannelIcon.None;
			gameObject.SetActive(false);
		}
		GetComponent<Button>().onClick.AddListener(OnClickChannel);
	}
	public void RefreshButton()
	{
		if (icontype != ChannelIcon.None) {
			channelButton.GetComponent<Image> ().sprite = ChannelIcons [(int)icontype];
		}
	}
	public void OnClickChannel()
	{
		LSDKManager.Instance.sdkInstance.Login ();
	}
	public void OnEnable()
	{
		RefreshButton ();
	}
	public void OnDestroy()
	{
		LJoymeng.OnChannelLoginListener -= onChannelLogin;
	}
}
