using UnityEngine;
using System.Collections;

/// <summary>
/// A waiting passenger. It faces the player vehicle and boards on contact if a seat is free. After
/// drop-off it walks off and is destroyed.
/// </summary>
public class VehPassenger : MonoBehaviour 
{

	PassengerManager passengerManager;

	GameObject playerPickupVeh;
    

	Animation myAnim;
	
	public GameObject myGlow;

	bool isDropped;
	bool isGettingDown;
	
	SphereCollider spCollider;
	
	public DestinationZone.DestinationName myDestination;

	Transform target;

	GameSimulationManager gameManager;

	public GameObject myBody;
	public Material[] myDresses;
	public int dressId = 1;

	/// <summary>
	/// Starts true so that LookAuto is skipped until InitDelay has found the player.
	/// </summary>
	bool isGetInTriggered = true;


	void Start () 
	{

		isDropped = false;
		
		
		passengerManager = GameObject.FindGameObjectWithTag("AutoM").GetComponent<PassengerManager> ();
		gameManager = GameObject.FindGameObjectWithTag("SimulM").GetComponent<GameSimulationManager> ();
		myAnim = GetComponent<Animation>();
		spCollider = GetComponent<SphereCollider>();

		// dressId is 1-based, so 1 picks myDresses[0].
		myBody.GetComponent<Renderer>().material = myDresses[dressId-1];

		SetMyDestination();


		StartCoroutine(InitDelay());

	}
	
	void SetMyDestination()
	{
		
		// Range(0, 30) gives 0 to 29. Values 1 to 6 give Hotel and 7 to 11 Hospital. Everything
		// else, including 0, gives Hotel, so Hospital comes up 5 times in 30.
		int randNum = Random.Range (0, 30);
		
		if (randNum > 0 && randNum <= 6)
		{
			myDestination = DestinationZone.DestinationName.Hotel;
		}
		else if (randNum > 6 && randNum <= 11)
		{
			myDestination = DestinationZone.DestinationName.Hospital;
		}

		else 
		{
			myDestination = DestinationZone.DestinationName.Hotel;
		}
		
	}

	void Update()
	{
		if(!isGetInTriggered)
		{
			LookAuto();
		}
		
		if (isDropped == true)
		{
			WalkToWardTarget();
		}
	}
	
	IEnumerator InitDelay()
	{
		yield return new WaitForSeconds(1.0f);
		// The player is looked up only after 1 s. A touch before that does not board.
		playerPickupVeh = GameObject.FindGameObjectWithTag("Player");	
		isGetInTriggered = false;
		
	}
	
	void LookAuto()
	{
		if(playerPickupVeh)
		{
			Vector3 relativePos = playerPickupVeh.transform.position - transform.position;
			
			Quaternion rotation  = Quaternion.LookRotation(new Vector3(relativePos.x, 0.0f, relativePos.z));
			transform.rotation = rotation;
			
		}
	}
	
	void OnTriggerEnter(Collider col)
	{
		int passengerCount = passengerManager.GetPassengerCount();
		// The seat is taken at contact, so a passenger touched during another's 1.2 s entry gets
		// the next free seat, or none when all are taken.
		if(col.CompareTag("Player") && passengerCount < PassengerManager.maxPassengers && playerPickupVeh)
		{


			// Stops the passenger turning toward the vehicle while it boards.
			isGetInTriggered = true;

			// Deactivate glow
			myGlow.SetActive (false);

			passengerManager.IncrementPassengerCount(gameObject);

			StartCoroutine ( PassengerEntry ( System.Array.IndexOf(passengerManager.passengers, gameObject) ) );

		} // end of if main
		
	}

	
	void OpenVehDoor()
	{
		if(playerPickupVeh.GetComponent<MyVehicleProp>().vehDoor)
		{
			playerPickupVeh.GetComponent<MyVehicleProp>().vehDoor.transform.localEulerAngles = new Vector3(0.0f, 50.0f, 0.0f);
		}
	}
	
	void CloseVehDoor()
	{
		if(playerPickupVeh.GetComponent<MyVehicleProp>().vehDoor)
		{
			playerPickupVeh.GetComponent<MyVehicleProp>().vehDoor.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
		}
	}

	IEnumerator PassengerEntry ( int seatIndex )
	{
		
		// Open Door
		OpenVehDoor();
		
		// cam
		playerPickupVeh.GetComponent<PickupVehicle>().passengerCam.SetActive(true);

		// The body stays kinematic while boarding so the vehicle keeps still. It is released after
		// the passenger is seated.
		playerPickupVeh.GetComponent<Rigidbody>().isKinematic = true;
		
		// dummy pos 
		Transform entryPos = playerPickupVeh.transform.Find("EnterPos");
		transform.position = entryPos.position;
		transform.rotation = entryPos.rotation;
		
		
		// The collider is turned off so the passenger cannot trigger boarding again.
		spCollider.enabled = false;
		
		// anim
		myAnim.CrossFade("auto_get_in");
		
		// Wait until closing of door
		yield return new WaitForSeconds(1.2f);
		
		// Close Door
		CloseVehDoor();
		
		
		// dummy pos 
		Transform seatPos = playerPickupVeh.transform.Find("SP" + (seatIndex+1));
		// Seat children are named SP1 to SP3, so slot 0 gives SP1. Parenting makes the
		// passenger ride with the vehicle.
		transform.parent = seatPos;
		transform.position = seatPos.position;
		transform.rotation = seatPos.rotation;
		
		// anim
		myAnim.CrossFade( "auto_sit_idle");

		playerPickupVeh.GetComponent<Rigidbody>().isKinematic = false;


		// Deactivate cam
		playerPickupVeh.GetComponent<PickupVehicle>().passengerCam.SetActive(false);


	}


	
	public void GetDown (DestinationZone.DestinationName destiName)
	{
		// A passenger already on the way out is not sent out again.
		if(!isGettingDown)
		{
			isGettingDown = true;
			StartCoroutine(PassengerExit());
		}
	}

	IEnumerator PassengerExit()
	{

		// Open Door
		OpenVehDoor();
		
		// cam
		playerPickupVeh.GetComponent<PickupVehicle>().passengerCam.SetActive(true);

		playerPickupVeh.GetComponent<Rigidbody>().isKinematic = true;
		
		// dummy pos 
		Transform exitPos = playerPickupVeh.transform.Find("ExitPos");
		transform.position = exitPos.position;
		transform.rotation = exitPos.rotation;
		
		
		// anim
		myAnim.CrossFade("auto_get_out");
		
		// Wait until closing of door
		yield return new WaitForSeconds(1.2f);
		
		// Close Door
		CloseVehDoor();
		
		
		
		// Unparented so the passenger stays put when the vehicle drives off.
		transform.parent = null;



        // Both the seat release and the drop tally happen only after the 1.2 s exit.
        passengerManager.DecrementPassengerCount(gameObject);


        gameManager.IncrementPassengersDroppedCnt();

        playerPickupVeh.GetComponent<Rigidbody>().isKinematic = false;


		// Deactivate cam
		playerPickupVeh.GetComponent<PickupVehicle>().passengerCam.SetActive(false);
		
		
		// The target Transform is kept rather than its position, so the walk follows the target as
		// the vehicle moves.
		target = playerPickupVeh.transform.Find("TargetPos").gameObject.transform;
		
		
		// The passenger is destroyed 3 s after drop-off. At 1 unit/s it covers at most 3 units.
		StartCoroutine(AutoDestroy());
		
		isDropped = true;
	
	}

	
	public void WalkToWardTarget()
	{
		// Moves 1 unit per second toward the target and stops on reaching it.
		transform.position = Vector3.MoveTowards(transform.position, target.position, Time.deltaTime * 1f);
		myAnim.CrossFade("game_walk1");
		
		Vector3 relativePos = target.position - transform.position;
		// Y is flattened so the passenger turns only around the vertical axis.
		Quaternion  rotation  = Quaternion.LookRotation(new Vector3(relativePos.x, 0.0f, relativePos.z));
		transform.rotation = rotation;
	}
	
    IEnumerator AutoDestroy()
    {

        yield return new WaitForSeconds(3);

        Destroy(gameObject);

     }


}
