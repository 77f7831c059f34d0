// Stand-in for the plug-in's Google+ buttons: hiding them sets its game object inactive.
using UnityEngine;

public class PlusButtonsAPIExample : MonoBehaviour {

	public static PlusButtonsAPIExample mee;

	void Awake()
	{
		mee = this;
	}

	public void HideButtons()
	{
		gameObject.SetActive(false);
		Debug.Log("Google+ buttons hidden");
	}
}
