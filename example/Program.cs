// The start: plays one short visit of the game on the engine's stand-in, tapping the buttons and making
// the contacts that a player would, and prints what each screen shows. Progress is saved in prefs.txt
// (or the file PLAYERPREFS_FILE names), so the next start goes on from it.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Console.WriteLine("== Start");
		// Boot must come first: it registers the three vehicles as Resources and creates the
		// music, sound and plugin objects that later screens reach through their static instances,
		// such as BGMManager.instance below.
		Scenes.Boot();

		Console.WriteLine("== Garage");
		SimGarageManager garage = Scenes.Garage();
		// Half a second is 25 frames of 0.02 s, so the garage's Start and any answer queued for
		// the next frame have run before its labels are read.
		Engine.Run(0.5f);
		ShowGarage(garage);
		Tap("watch a reward video", MyPluginManager.instance.ShowUnityRewardAd);
		ShowGarage(garage);
		Tap("next vehicle", garage.LoadNextVeh);
		ShowGarage(garage);
		Tap("unlock it", garage.ShowUnlockVehiclePopup);
		ShowGarage(garage);
		// The yes button is tapped only when the unlock popup is showing; otherwise close is
		// tapped on the not-enough-cash popup.
		if (garage.PanelUnlockPopup.activeSelf)
		{
			Tap("yes", garage.UnlockVehicle);
		}
		else
		{
			Tap("close", garage.CloseNotEnoughPopPanel);
		}
		ShowGarage(garage);
		Tap("previous vehicle", garage.LoadPrevVeh);
		Tap("next", garage.OnNextButtonClicked);

		// This prints the scene name that the last Application.LoadLevel left in Application,
		// whatever the garage's next button did.
		Console.WriteLine("== " + Application.loadedLevelName);
		LevelManager levels = Scenes.Levels();
		Engine.Run(0.1f);
		// For each level button, its Text child's text is shown when that child is active, and
		// "locked" otherwise; Scenes.Levels gives every button such a child, so Find does not come
		// back null here.
		Console.WriteLine("  cash " + levels.labelTotCash.text + ", levels " + string.Join(" ", Array.ConvertAll(levels.levelButtons, b => b.transform.Find("Text").gameObject.activeSelf ? b.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text : "locked")));
		Tap("level 2", () => levels.OnLevelSelected(2));
		Console.WriteLine("  scene " + Application.loadedLevelName);
		Tap("level 1", () => levels.OnLevelSelected(1));

		Console.WriteLine("== " + Application.loadedLevelName + ", level " + PlayerPrefs.GetInt(GameData.PREFS_CUR_LEVEL, 0));
		VehPassenger passenger = Scenes.Ride();
		// The vehicle is found by tag: the registered vehicle assets were taken out of the scene,
		// so the search can only find the clone that Scenes.Ride instantiated.
		GameObject vehicle = GameObject.FindGameObjectWithTag("Player");
		GameSimulationManager game = GameObject.FindGameObjectWithTag("SimulM").GetComponent<GameSimulationManager>();
		PassengerManager seats = GameObject.FindGameObjectWithTag("AutoM").GetComponent<PassengerManager>();
		Engine.Run(1.5f);
		Console.WriteLine("  a passenger waits, bound for the " + passenger.myDestination);
		// No physics runs here, so the trigger is imitated by sending the message straight to the
		// passenger's scripts, with the vehicle's collider as the other party.
		Contact("the vehicle reaches the passenger", passenger.gameObject, "OnTriggerEnter", vehicle.GetComponent<Collider>());
		Engine.Run(1.5f);
		Console.WriteLine("  passengers aboard " + seats.GetPassengerCount());
		Contact("the vehicle enters the hotel", vehicle, "OnTriggerEnter", GameObject.FindGameObjectWithTag("Destination").GetComponent<Collider>());
		Engine.Run(1.5f);
		Console.WriteLine("  passengers aboard " + seats.GetPassengerCount() + ", dropped " + game.passengersDroppedCnt);
		// Two hits in a row are sent to show how lives change with repeated crashes before the
		// fall into the water.
		Contact("the vehicle hits a wall", vehicle, "OnCollisionEnter", new Collision());
		Contact("the vehicle hits it again", vehicle, "OnCollisionEnter", new Collision());
		Contact("the vehicle falls into the water", vehicle, "OnTriggerEnter", GameObject.FindGameObjectWithTag("Water").GetComponent<Collider>());
		Console.WriteLine("  lives " + game.lives);
		Engine.Run(3f);
		// The passenger is tested as a Unity object, which reads false once it has been destroyed,
		// so a passenger that has left prints as walked off.
		Console.WriteLine("  the passenger " + (passenger ? "is at " + passenger.transform.position : "has walked off"));
		AudioSource music = BGMManager.instance.GetComponent<AudioSource>();
		Console.WriteLine("  music " + music.clip.name + (music.isPlaying ? ", playing" : ", stopped") + (music.loop ? ", looping" : ""));
	}

	/// <summary>
	/// Each tap is followed by 0.1 s, which is five frames, so that answers queued for the next
	/// frame and the Start of any new objects have happened before the next step.
	/// </summary>
	static void Tap(string button, Action handler)
	{
		Console.WriteLine("> " + button);
		handler();
		Engine.Run(0.1f);
	}

	/// <summary>
	/// SendMessage calls the method on every component of go, the same way an engine collision
	/// would reach every script on the object.
	/// </summary>
	static void Contact(string what, GameObject go, string message, object other)
	{
		Console.WriteLine("> " + what);
		go.SendMessage(message, other);
		Engine.Run(0.1f);
	}

	static void ShowGarage(SimGarageManager garage)
	{
		// The shown vehicle is whichever active object is tagged Player first.
		MyVehicleProp shown = GameObject.FindGameObjectWithTag("Player").GetComponent<MyVehicleProp>();
		// The popup text can be null before any script sets it, hence the ?.; its line breaks are
		// removed so each garage state prints on one line.
		Console.WriteLine("  cash " + garage.labelTotCash.text + ", vehicle " + shown.vehId + ", price " + garage.vehPrice.text
			+ Active(" [Next]", garage.NextButton) + Active(" [Unlock]", garage.VehUnlockButton) + Active(" [Unlock all]", garage.UnlockAllButton)
			+ Active(" popup: " + garage.labelUnlockAmt.text?.Replace("\n", ""), garage.PanelUnlockPopup) + Active(" popup: not enough cash", garage.PanelNotEnoughPopup));
	}

	/// <summary>
	/// This uses activeSelf rather than activeInHierarchy, so an object counts as shown even if a
	/// parent is hidden.
	/// </summary>
	static string Active(string text, GameObject go)
	{
		return go.activeSelf ? text : "";
	}
}
