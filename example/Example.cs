// Example host doing the Unity engine's part: builds each level and passes it typed commands
using System;
using System.Linq;
using UnityEngine;

public static class Example
{
	static void Main ()
	{
		// LoadLevel calls onLevelLoad without a null check, so the hook is set before the first
		// load.
		Application.onLevelLoad = BuildLevel;
		Application.LoadLevel (0);
		string line;
		// Commands come one per line until end of input, such as "wait 1", which runs the invokes
		// that fall due within one more second.
		while ((line = Console.ReadLine ()) != null) {
			var words = line.Split (' ');
			if (words [0] == "wait") {
				MonoBehaviour.Wait (float.Parse (words [1]));
			} else if (words [0] == "play") {
				MainScreen.instance.OnPlayButtonClicked (Enum.Parse<Themes> (words [1]), null);
			} else {
				// Any other word is broadcast to every object, with the second word, or null when
				// there is none, as its value.
				Send (words [0], words.ElementAtOrDefault (1));
			}
		}
	}

	internal static void BuildLevel (string level)
	{
		var screen = new GameObject (level);
		if (level == "Main Menu") {
			var menu = screen.AddComponent<MainScreen> ();
			menu.totalCoinText = new GameObject ("coin text").AddComponent<TextMesh> ();
			menu.resetButton = new GameObject ("reset button");
			menu.rateMePanel = new GameObject ("rate-me panel");
			menu.rateMeCount = 5;
			var popup = menu.storeScreenPopupPrefab = new GameObject ("store popup");
			popup.AddComponent<StoreScreen> ();
			// a prefab is not an object of the level
			GameObject.scene.Remove (popup);
		} else {
			screen.AddComponent<GUIManager> ().totalCoinText = new GameObject ("coin text").AddComponent<TextMesh> ();
		}
		screen.AddComponent<InAppController> ();
		screen.AddComponent<SoundFxManager> ().buttonTapSound = new GameObject ("tap sound").AddComponent<AudioSource> ();
		Send ("Awake");
		Send ("Start");
	}

	internal static void Send (string message, object value = null)
	{
		// A copy is walked because a handler may load a level, which clears this list, or create
		// objects that join it.
		foreach (var obj in GameObject.scene.ToArray ())
			obj.SendMessage (message, value);
	}
}
