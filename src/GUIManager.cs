using UnityEngine;

// The screen of the "Game Play" level
public class GUIManager : MonoBehaviour
{
	public static GUIManager instance;
	public TextMesh totalCoinText;

	void Awake ()
	{
		instance = this;
	}

	internal void UpdateGUI ()
	{
		totalCoinText.text = Game.noOfCoinsLeft.ToString ();
	}
}
