/*
 * Runs the vehicle-selection garage. On the first visit it writes the unlock table with only
 * vehicle 1 open; it then shows the cash total and spawns the last chosen vehicle prefab from
 * Resources at the reference point. Next and previous step through ids 1 to TOTAL_VEHICLES with
 * wraparound, replacing the spawned vehicle. LoadCurrentVehSpecs then freezes the vehicle and
 * shows either Next or the unlock button from the saved table. Buying reads the price from the
 * object tagged Player, takes the cash and sets that vehicle's flag. Next saves the id and loads
 * the level scene for the chosen game mode.
 */
using UnityEngine;


using UnityEngine.UI;



public class SimGarageManager : MonoBehaviour 
{
	/// <summary>
	/// Ids run from 1 to this count. Prefabs must be named "PlayerPickupVehicle" plus the id, and
	/// the unlock array holds the flag for each id at index id - 1.
	/// </summary>
	public static int TOTAL_VEHICLES = 3;

	GameObject playerVeh;
	MyVehicleProp curVehProp;

	public GameObject playerVehRef;
	int currentVehId;

	public GameObject PanelUnlockPopup;
	public GameObject PanelNotEnoughPopup;
	public GameObject NextButton;
	public Text vehPrice;
	public Text labelUnlockAmt;
	public GameObject VehUnlockButton;
	public Text labelTotCash;
	/// <summary>
	/// Set to 99 when the unlock popup opens; nothing else in this class reads it.
	/// </summary>
	int curItemCode = -1;

	GameObject bgmObj;
	GameObject sfxObj;

	GameObject plugObj;

	public GameObject UnlockAllButton;
	/// <summary>
	/// The cross-promoted apps' buttons, in the order of GameData.appBundleIds.
	/// </summary>
	public GameObject[] appButtons;



	void Start () 
	{
		bgmObj = GameObject.FindGameObjectWithTag("bgm");
		sfxObj = GameObject.FindGameObjectWithTag ("sfx");
		plugObj = GameObject.FindGameObjectWithTag ("plug");

		// Runs before LoadLastSelectedVeh, whose call to LoadCurrentVehSpecs then sets NextButton
		// and VehUnlockButton from the per-vehicle table.
		RefreshUnlockAll ();

		 // Check if first time
		int isGarageDone = PlayerPrefs.GetInt(GameData.PREFS_IS_GARAGE_DONE, 0);
		
		// Only the first visit writes the table, so later unlocks stay saved.
		if (isGarageDone == 0)
		{
			PlayerPrefs.SetInt(GameData.PREFS_IS_GARAGE_DONE, 1);
			LoadVehData();
		}
	
		int curTotCash = 0;
		curTotCash = PlayerPrefs.GetInt("PREFS_TOT_CASH", 0);
		labelTotCash.text = curTotCash.ToString();



		LoadLastSelectedVeh ();

        
	}

	public void OnBackButtonClicked()
	{
		Application.LoadLevel ("SceneHome");
	}
	
	public void OnNextButtonClicked()
	{
		// Saved so the garage reopens on this vehicle and the following scenes can read it.
		PlayerPrefs.SetInt ("PREFS_CUR_VEHID", currentVehId);
		
		
		int selGameMode = PlayerPrefs.GetInt ("PREFS_SELECTED_GAMEMODE", 1);
		
		// Mode 1, the default, loads the career levels and mode 2 the endless levels; any other
		// value saves the id and stays here.
		if (selGameMode == 1)
		{
			Application.LoadLevel ("SceneLevels");
		}
		else if (selGameMode == 2)
		{
			Application.LoadLevel ("SceneInfLevels");
		}

	}

	void LoadLastSelectedVeh()
	{
		// Defaults to vehicle 1, which LoadVehData always leaves unlocked.
		int curVehId = PlayerPrefs.GetInt ("PREFS_CUR_VEHID", 1);

		playerVeh = Instantiate (Resources.Load ("PlayerPickupVehicle" + curVehId )) as GameObject;
		playerVeh.transform.position = playerVehRef.transform.position;
		// The spawned object has no parent, so localRotation here matches the rotation set in the
		// cycling methods.
		playerVeh.transform.localRotation = playerVehRef.transform.rotation;

		// Deactivate movement
		playerVeh.GetComponent<PickupVehicle>().enabled = false;
		

		currentVehId = curVehId;
		// Load Specs
		LoadCurrentVehSpecs(currentVehId);
	}

	public void LoadNextVeh()
	{
		if(sfxObj)
		{
			SFXManager.instance.PlayButton();
		}
		
		// Wraps around: with 3 vehicles, next from 3 gives 1 and previous from 1 gives 3.
		if ( currentVehId < TOTAL_VEHICLES)
		{
			currentVehId++;
		}
		else
		{
			currentVehId = 1;
		}
		
		if (playerVeh != null)
		{
			Destroy (playerVeh);
		}
		
		playerVeh = Instantiate (Resources.Load ("PlayerPickupVehicle" + currentVehId)) as GameObject;
		playerVeh.transform.position = playerVehRef.transform.position;
		playerVeh.transform.rotation = playerVehRef.transform.rotation;
		
		
		LoadCurrentVehSpecs(currentVehId);
	
	} // end of func


	public void LoadPrevVeh()
	{
		if(sfxObj)
		{
			SFXManager.instance.PlayButton();
		}
		
		
		if ( currentVehId > 1)
		{
			currentVehId--;
		}
		else
		{
			currentVehId = TOTAL_VEHICLES;
		}
		
		if (playerVeh != null)
		{
			Destroy(playerVeh);
		}
		
		playerVeh = Instantiate (Resources.Load ("PlayerPickupVehicle" + currentVehId)) as GameObject;
		playerVeh.transform.position = playerVehRef.transform.position;
		playerVeh.transform.rotation = playerVehRef.transform.rotation;
		
		LoadCurrentVehSpecs(currentVehId);
	}
	

	void LoadCurrentVehSpecs(int vehId)
	{
		// The prefab needs MyVehicleProp, RCC_CarControllerV3, PickupVehicle and a Rigidbody;
		// making it kinematic keeps the showroom vehicle from falling or rolling.
		curVehProp = playerVeh.GetComponent<MyVehicleProp> ();

        // Deactivate controls for vehicle
		playerVeh.GetComponent<RCC_CarControllerV3>().enabled = false;
        playerVeh.GetComponent<PickupVehicle>().enabled = false;

        playerVeh.GetComponent<Rigidbody>().isKinematic = true;


		bool[] vehStatus = PlayerPrefsX.GetBoolArray (GameData.PREFS_VEH_UNLOCKEDSTATUS);

		// vehId is 1-based: vehicle 2 reads slot 1. The price is shown either way.
		if(vehStatus[vehId-1])
		{
			vehPrice.text = curVehProp.price.ToString();

			NextButton.SetActive(true);
			VehUnlockButton.SetActive(false);
		}
		else
		{
			vehPrice.text = curVehProp.price.ToString();

			NextButton.SetActive(false);
			VehUnlockButton.SetActive(true);
		}
		
		
		
		
	}


	public void ShowUnlockVehiclePopup()
	{
		if(sfxObj)
		{
			SFXManager.instance.PlayButton();
		}
	
		int curTotCash = PlayerPrefs.GetInt("PREFS_TOT_CASH", 0);
		// The price comes from whichever object FindGameObjectWithTag("Player") returns, which is
		// taken to be the spawned vehicle.
		GameObject playerObj = GameObject.FindGameObjectWithTag("Player");
		int vehPrice = playerObj.GetComponent<MyVehicleProp> ().price;
		// Equal cash is enough: 5000 cash buys a 5000 vehicle.
		if(vehPrice <= curTotCash)
		{
			labelUnlockAmt.text = "Would you like to Unlock\n this Auto Rickshaw for ";
			labelUnlockAmt.text += vehPrice.ToString() + " cash ?";
			
			curItemCode = 99;

			PanelUnlockPopup.SetActive(true);
		}
		else
		{
			PanelNotEnoughPopup.SetActive(true);
		}
		
	}
	
	public void UnlockVehicle()
	{
		if(sfxObj)
		{
			SFXManager.instance.PlayButton();
		}
		
		int curTotCash = PlayerPrefs.GetInt("PREFS_TOT_CASH", 0);
		GameObject playerObj = GameObject.FindGameObjectWithTag("Player");
		int price = playerObj.GetComponent<MyVehicleProp> ().price;
		
		
		// Cash is checked again at purchase time, by the same rule the popup used.
		if(price <= curTotCash)
		{
			// Deduct cash

			int reducedCash = curTotCash - price;
			
			// Example: 8000 cash and a 5000 price leave 3000, which is saved and shown.
			PlayerPrefs.SetInt("PREFS_TOT_CASH", reducedCash);
			labelTotCash.text = reducedCash.ToString();
			
			
			// Unlock vehicle
			VehUnlockButton.SetActive(false);
			NextButton.SetActive(true);
			
			
			PanelUnlockPopup.SetActive(false);
			


			// Reads the whole array, sets one flag and writes it all back; the prefab's vehId must
			// match its slot.
			bool[] vehStatus = PlayerPrefsX.GetBoolArray (GameData.PREFS_VEH_UNLOCKEDSTATUS);
			int vehId = playerObj.GetComponent<MyVehicleProp> ().vehId;
			vehStatus[vehId - 1] = true;

			PlayerPrefsX.SetBoolArray (GameData.PREFS_VEH_UNLOCKEDSTATUS, vehStatus);
			
			
		}
	}

	void LoadVehData()
	{

		// Builds one flag per vehicle, with only the first open.
		bool[] vehStatus = new bool[ TOTAL_VEHICLES ];
		
		
		vehStatus[0] = true;
		
		for ( int i = 1; i < TOTAL_VEHICLES; i++)
		{
			vehStatus[i] = false;
		}
		
		PlayerPrefsX.SetBoolArray(GameData.PREFS_VEH_UNLOCKEDSTATUS, vehStatus);
	
	
	}


	public void CloseUnlockPopPanel()
	{
		PanelUnlockPopup.SetActive(false);
	}
	
	public void CloseNotEnoughPopPanel()
	{
		PanelNotEnoughPopup.SetActive(false);
	}



	public void RefreshUnlockAll()
	{
		// When the purchase flag is 1, both unlock buttons are hidden and Next is shown for the
		// current vehicle.
		if( PlayerPrefs.GetInt(GameData.PREFS_IAP_UNLOCK_ALL_VEHICLES, 0) == 1)
		{
			UnlockAllButton.SetActive(false);
			VehUnlockButton.SetActive(false);
			NextButton.SetActive(true);
		
		}
	}

	public void UpdateCoins(int coins)
	{
		MyPluginManager.UpdateCoins(coins);
		// Rereads PREFS_TOT_CASH after the plugin call, so the label shows whatever that call
		// saved.
		labelTotCash.text = PlayerPrefs.GetInt("PREFS_TOT_CASH", 0).ToString();
	}

	public void DisableAppButton(int appId)
	{
		// appId is 1-based, as GameData.appBundleIds is read.
		appButtons[appId - 1].SetActive(false);
	}

	public void OnUnlockAllVehiclesButtonClicked()
	{
		// Only works when the plugin object was found in Start; otherwise the click does nothing.
		if (plugObj)
		{
			MyPluginManager.instance.InAppPurchaseItem("iap_unlock_allveh");          
		}
	}




}
