/*
 * Holds public string constants that other scripts read without an instance, including a
 * prewritten multi-line share message.
 */
using UnityEngine;

public class AppConstants : MonoBehaviour {

	public const string DIALOG_ITEM_FLAVOR = "flavor";
	public const string RATING_PREFS = "rating_pref_key";
	public const string IS_FIRST_TIME = "isFirstTime";
	public const string FACEBOOK_TEXT ="Hey friends! My teddy was sick but now he is feeling good after heart surgery. Whats about yours?.\nDownload Now!\nhttps://play.google.com/store/apps/details?id=com.jalvanex.teddybear.doctor";
}
