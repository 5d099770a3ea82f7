// The host's part, which a Unity scene file would hold: each screen's objects, built in code and joined
// to the scripts as the editor would join them. The example and the tests open the screens through it.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	// The objects kept through every scene, and the three vehicles as Resources.
	public static void Boot()
	{
		// Scripts find these objects by tag, so the tag strings must match what the scripts look
		// up.
		GameObject bgm = Tagged("BGM", "bgm");
		bgm.AddComponent<AudioSource>();
		BGMManager music = bgm.AddComponent<BGMManager>();
		music.GameintroClip = Clip("game_intro");
		music.GameintroLoopClip = Clip("game_intro_loop");
		music.ChallengesLoopClip = Clip("challenges_loop");
		music.InfRaceLoopClip = Clip("inf_race_loop");
		music.ResultClip = Clip("result");

		GameObject sfx = Tagged("SFX", "sfx");
		sfx.AddComponent<AudioSource>();
		SFXManager sounds = sfx.AddComponent<SFXManager>();
		sounds.ButtonClip = Clip("button");
		sounds.CrashClip = Clip("crash");

		Tagged("PluginManager", "plug").AddComponent<MyPluginManager>();

		// Prices are indexed by vehId - 1, so vehicle 1 is free, 2 costs 1500 and 3 costs 3000;
		// the array must hold at least TOTAL_VEHICLES entries.
		int[] prices = { 0, 1500, 3000 };
		for (int vehId = 1; vehId <= SimGarageManager.TOTAL_VEHICLES; vehId++)
		{
			// Register takes the vehicle and its children out of the scene, so none of its scripts
			// get Start or Update until a clone is instantiated; the name must match the one Ride
			// loads.
			Resources.Register("PlayerPickupVehicle" + vehId, Vehicle(vehId, prices[vehId - 1]));
		}
	}

	static GameObject Vehicle(int vehId, int price)
	{
		GameObject veh = Tagged("PlayerPickupVehicle" + vehId, "Player");
		MyVehicleProp prop = veh.AddComponent<MyVehicleProp>();
		prop.vehId = vehId;
		prop.price = price;
		// Offsets are relative to the vehicle, since Child sets the parent before setting
		// localPosition.
		prop.vehDoor = Child(veh, "Door", new Vector3(-0.8f, 0.5f, 0f)).transform;
		GameObject passengerCam = Child(veh, "PassengerCam", new Vector3(0f, 2f, -3f));
		passengerCam.SetActive(false);
		veh.AddComponent<PickupVehicle>().passengerCam = passengerCam;
		veh.AddComponent<RCC_CarControllerV3>();
		veh.AddComponent<Rigidbody>();
		veh.AddComponent<Collider>();
		// These points exist only as named children; no field refers to them.
		Child(veh, "EnterPos", new Vector3(-1.5f, 0f, 0f));
		Child(veh, "ExitPos", new Vector3(1.5f, 0f, 0f));
		Child(veh, "SP1", new Vector3(-0.5f, 0.5f, -0.5f));
		Child(veh, "SP2", new Vector3(0f, 0.5f, -0.5f));
		Child(veh, "SP3", new Vector3(0.5f, 0.5f, -0.5f));
		Child(veh, "TargetPos", new Vector3(6f, 0f, 0f));
		return veh;
	}

	public static SimGarageManager Garage()
	{
		SimGarageManager garage = Tagged("GarageManager", "GarageM").AddComponent<SimGarageManager>();
		garage.playerVehRef = new GameObject("PlayerVehRef");
		// The popups start hidden, so their scripts get no messages and ShowGarage leaves them out
		// of its output until something activates them.
		garage.PanelUnlockPopup = Hidden("PanelUnlockPopup");
		garage.PanelNotEnoughPopup = Hidden("PanelNotEnoughPopup");
		garage.NextButton = new GameObject("NextButton");
		garage.VehUnlockButton = new GameObject("VehUnlockButton");
		garage.UnlockAllButton = new GameObject("UnlockAllButton");
		garage.vehPrice = Label("VehPrice");
		garage.labelUnlockAmt = Label("LabelUnlockAmt");
		garage.labelTotCash = Label("LabelTotCash");
		garage.appButtons = new[] { new GameObject("App1Button"), new GameObject("App2Button"), new GameObject("App3Button") };
		return garage;
	}

	public static LevelManager Levels()
	{
		LevelManager levels = Tagged("LevelManager", "LevelM").AddComponent<LevelManager>();
		// Each level button gets an Image_Lock and a Text child; Program reads whether Text is
		// active to tell an unlocked level from a locked one.
		levels.levelButtons = new GameObject[LevelManager.TOTAL_LEVELS];
		for (int i = 0; i < LevelManager.TOTAL_LEVELS; i++)
		{
			levels.levelButtons[i] = new GameObject("Level" + (i + 1));
			Child(levels.levelButtons[i], "Image_Lock", new Vector3());
			Child(levels.levelButtons[i], "Text", new Vector3()).AddComponent<Text>();
		}
		levels.labelTotCash = Label("LabelTotCash");
		levels.UnlockAllButton = new GameObject("UnlockAllButton");
		return levels;
	}

	public static InfLevelManager InfLevels()
	{
		// Unlike the other managers, this one is given no tag, so it cannot be found with
		// FindGameObjectWithTag.
		InfLevelManager levels = new GameObject("InfLevelManager").AddComponent<InfLevelManager>();
		levels.labelTotCash = Label("LabelTotCash");
		return levels;
	}

	// A ride: the chosen vehicle at the origin, one passenger waiting, a hotel to drop off at, and water.
	// The vehicle is tagged "Player"; the waiting passenger is returned.
	public static VehPassenger Ride()
	{
		Tagged("PassengerManager", "AutoM").AddComponent<PassengerManager>();
		Tagged("GameSimulationManager", "SimulM").AddComponent<GameSimulationManager>();
		// The vehicle id comes from prefs under "PREFS_CUR_VEHID" and defaults to 1; Instantiate
		// makes a clone that joins the scene, while the asset stays out of it.
		Object.Instantiate(Resources.Load("PlayerPickupVehicle" + PlayerPrefs.GetInt("PREFS_CUR_VEHID", 1)));
		// destiName is left at its default, which is Hotel because it is the first enum member, so
		// this zone takes passengers bound for the hotel.
		Tagged("Hotel", "Destination").AddComponent<Collider>().gameObject.AddComponent<DestinationZone>();
		Tagged("Water", "Water").AddComponent<Collider>();
		// The passenger waits at (4, 0, 3), off to the vehicle's side at the origin.
		return Passenger(new Vector3(4f, 0f, 3f));
	}

	public static VehPassenger Passenger(Vector3 position)
	{
		GameObject man = new GameObject("Passenger");
		man.transform.position = position;
		man.AddComponent<Animation>();
		man.AddComponent<SphereCollider>();
		VehPassenger passenger = man.AddComponent<VehPassenger>();
		passenger.myGlow = Child(man, "Glow", new Vector3());
		passenger.myBody = Child(man, "Body", new Vector3());
		passenger.myBody.AddComponent<Renderer>();
		// Two dress materials are given; only their names tell them apart.
		passenger.myDresses = new[] { new Material { name = "dress1" }, new Material { name = "dress2" } };
		return passenger;
	}

	static GameObject Tagged(string name, string tag)
	{
		// The tag is set by the initializer, after the constructor has already added the object to
		// the running scene.
		return new GameObject(name) { tag = tag };
	}

	static GameObject Hidden(string name)
	{
		GameObject go = new GameObject(name);
		// Inactive from the start, so Engine.Send skips its behaviours and FindGameObjectWithTag
		// cannot return it.
		go.SetActive(false);
		return go;
	}

	static GameObject Child(GameObject parent, string name, Vector3 localPosition)
	{
		GameObject child = new GameObject(name);
		// The parent setter keeps the world position, so localPosition has to be set afterwards to
		// place the child relative to its parent.
		child.transform.parent = parent.transform;
		child.transform.localPosition = localPosition;
		return child;
	}

	static Text Label(string name)
	{
		return new GameObject(name).AddComponent<Text>();
	}

	static AudioClip Clip(string name)
	{
		// Only the name is set; Program prints the name of the playing music clip.
		return new AudioClip { name = name };
	}
}
