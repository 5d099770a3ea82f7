/*
 * Runs on the player vehicle to handle drop-offs and damage. Entering a Destination trigger
 * records that zone and starts dropping off each passenger bound for it. Entering Water costs 3
 * lives, and a solid collision costs 1 life at most once every 2 s. The passenger and game
 * managers are found by tag in Start, so those tagged objects must be in the scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PickupVehicle : MonoBehaviour 
{

	DestinationZone destiZone;
	PassengerManager passengerManager;

	public Text textInfo;

	public GameObject passengerCam;

	GameSimulationManager gameManager;
	bool isColliding;

	GameObject sfxObj;



	void Start () 
	{
		passengerManager = GameObject.FindGameObjectWithTag("AutoM").GetComponent<PassengerManager> ();
		gameManager = GameObject.FindGameObjectWithTag("SimulM").GetComponent<GameSimulationManager> ();


		sfxObj = GameObject.FindGameObjectWithTag ("sfx");
	}
	
	void OnTriggerEnter(Collider col)
	{

		if(col.CompareTag("Destination"))
		{

			// Kept in a field, so a destination entered while a drop-off is running replaces the
			// zone that the running coroutine compares against.
			destiZone = col.gameObject.GetComponent<DestinationZone> ();

			StartCoroutine( DropPassenger() );
		}

		if(col.CompareTag("Water"))
		{
			if(sfxObj)
			{
				SFXManager.instance.PlayCrashSound ();
			}

			gameManager.DeductLife(3);
		}

	}

	IEnumerator DropPassenger()
	{

		
		// Same array the manager holds, so seats cleared by exits during the waits show up here.
		GameObject[] passengers = passengerManager.passengers;


		
		float waitTime = 0f;
		
		// Dont wait coz there is only one passenger
		int passengerCount = passengerManager.GetPassengerCount();
		if(passengerCount == 1)
		{
			waitTime = 0f;
		}
		else
		{
			waitTime = 2.0f;
		}

		
		// The wait runs after every slot, empty or not: with 2 or more aboard, a pass over 3 slots
		// takes 6 s.
		for (int i = 0; i < PassengerManager.maxPassengers; i++)
		{
			if (passengers[i] != null && passengers[i].GetComponent<VehPassenger>().myDestination == destiZone.destiName)
			{
				passengers[i].GetComponent<VehPassenger>().GetDown(destiZone.destiName);
			}
			
			yield return new WaitForSeconds (waitTime);
		}
		
	}


    void OnCollisionEnter(Collision col)
    {
        // The flag blocks further life loss until DelayAndAllow clears it 2 s later.
        if (!isColliding)
        {
            isColliding = true;
            gameManager.DeductLife(1);
            StartCoroutine(DelayAndAllow());

        }
    }

    IEnumerator DelayAndAllow()
    {

        yield return new WaitForSeconds(2);

        // Allow Reassignment
        isColliding = false;
    }



}
