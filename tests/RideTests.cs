/*
 * Plays out rides in the passenger scene. Waiting passengers turn to the vehicle, board through
 * its door into numbered seats, and get off at a matching destination; the vehicle loses lives on
 * hits and water, and jump triggers swap cameras. The constructor boots the home scene, builds the
 * ride scene and finds the vehicle, the seat keeper and the game state by tag. Board sends the
 * vehicle's collider into a passenger's trigger, then runs 1.3 seconds, long enough for boarding
 * to finish.
 */
using UnityEngine;
using Xunit;

public class RideTests : SceneTest
{
	readonly VehPassenger waiting;
	readonly GameObject vehicle;
	readonly PassengerManager seats;
	readonly GameSimulationManager game;

	public RideTests()
	{
		Scenes.Boot();
		waiting = Scenes.Ride();
		vehicle = GameObject.FindGameObjectWithTag("Player");
		seats = GameObject.FindGameObjectWithTag("AutoM").GetComponent<PassengerManager>();
		game = GameObject.FindGameObjectWithTag("SimulM").GetComponent<GameSimulationManager>();
	}

	void Board(VehPassenger passenger)
	{
		passenger.gameObject.SendMessage("OnTriggerEnter", vehicle.GetComponent<Collider>());
		Engine.Run(1.3f);
	}

	static float Distance(Vector3 a, Vector3 b) => ((System.Numerics.Vector3)(a - b)).Length();

	[Fact]
	public void PassengerTurnsToTheVehicleAndBoards()
	{
		// For the first 0.9 seconds the passenger keeps its starting rotation. By 1.1 seconds it
		// faces along (-4, 0, -3), the direction the test expects toward the vehicle.
		Engine.Run(0.9f);
		Assert.Equal(Quaternion.identity, waiting.transform.rotation);
		Engine.Run(0.2f);
		Assert.Equal(Quaternion.LookRotation(new Vector3(-4f, 0f, -3f)), waiting.transform.rotation);

		// Touching the vehicle at once opens its door to 50 degrees about y, turns on the
		// passenger camera, puts out the glow and takes a seat.
		waiting.gameObject.SendMessage("OnTriggerEnter", vehicle.GetComponent<Collider>());
		Transform door = vehicle.GetComponent<MyVehicleProp>().vehDoor;
		GameObject passengerCam = vehicle.GetComponent<PickupVehicle>().passengerCam;
		Assert.Same(vehicle.transform, door.parent);
		Assert.Equal(Quaternion.Euler(0f, 50f, 0f), door.localRotation);
		Assert.True(passengerCam.activeSelf);
		Assert.False(waiting.myGlow.activeSelf);
		Assert.Equal(1, seats.GetPassengerCount());

		// After 1.3 seconds the passenger sits at seat SP1, parented to it. The door is shut, the
		// camera is off, and the vehicle's body is no longer kinematic.
		Engine.Run(1.3f);
		Transform seat = vehicle.transform.Find("SP1");
		Assert.Same(seat, waiting.transform.parent);
		Assert.True(Distance(seat.position, waiting.transform.position) < 1e-4f);
		Assert.True(waiting.GetComponent<Animation>().IsPlaying("auto_sit_idle"));
		Assert.Equal(1, seats.GetPassengerCount());
		Assert.Equal(Quaternion.identity, door.localRotation);
		Assert.False(passengerCam.activeSelf);
		Assert.False(vehicle.GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void EachWaitingPassengerPicksItsDestination()
	{
		VehPassenger[] crowd = new VehPassenger[100];
		for (int i = 0; i < crowd.Length; i++)
		{
			crowd[i] = Scenes.Passenger(new Vector3(i, 0f, 5f));
			// Setting every passenger to Hospital first means a Hotel can only come from a
			// passenger's own choice in its first frame. With 100 passengers, both destinations
			// are expected.
			crowd[i].myDestination = DestinationZone.DestinationName.Hospital;
		}
		Engine.Frame();
		Assert.Contains(crowd, passenger => passenger.myDestination == DestinationZone.DestinationName.Hotel);
		Assert.Contains(crowd, passenger => passenger.myDestination == DestinationZone.DestinationName.Hospital);
	}

	[Fact]
	public void NoMoreThanThreeRide()
	{
		VehPassenger second = Scenes.Passenger(new Vector3(-4f, 0f, 3f));
		VehPassenger third = Scenes.Passenger(new Vector3(4f, 0f, -3f));
		VehPassenger fourth = Scenes.Passenger(new Vector3(-4f, 0f, -3f));
		// This is the same 1.1 seconds the first test waits before the passenger faces the
		// vehicle.
		Engine.Run(1.1f);
		Board(waiting);
		Board(second);
		// The fourth touches the vehicle while the third still boards.
		third.gameObject.SendMessage("OnTriggerEnter", vehicle.GetComponent<Collider>());
		Board(fourth);
		// Seats fill in boarding order, SP1 to SP3. The third passenger holds the last seat while
		// still boarding, so the fourth stays outside, unparented and still glowing.
		Assert.Equal(3, seats.GetPassengerCount());
		Assert.Equal(new[] { "SP1", "SP2", "SP3" }, new[] { waiting.transform.parent.gameObject.name, second.transform.parent.gameObject.name, third.transform.parent.gameObject.name });
		Assert.Null(fourth.transform.parent);
		Assert.True(fourth.myGlow.activeSelf);
	}

	[Fact]
	public void PassengersBoundHereGetDownAndWalkOff()
	{
		VehPassenger other = Scenes.Passenger(new Vector3(-4f, 0f, 3f));
		VehPassenger next = Scenes.Passenger(new Vector3(4f, 0f, -3f));
		Engine.Run(1.1f);
		// Only the Hotel passenger gets off at the zone tagged Destination; the Hospital passenger
		// keeps its seat.
		waiting.myDestination = DestinationZone.DestinationName.Hotel;
		other.myDestination = DestinationZone.DestinationName.Hospital;
		Board(waiting);
		Board(other);

		vehicle.SendMessage("OnTriggerEnter", GameObject.FindGameObjectWithTag("Destination").GetComponent<Collider>());
		Engine.Run(1.3f);
		Assert.Null(waiting.transform.parent);
		Assert.Equal(1, seats.GetPassengerCount());
		Assert.Equal(1, game.passengersDroppedCnt);
		Vector3 target = vehicle.transform.Find("TargetPos").position;
		// Over the next second the distance to TargetPos falls by more than 0.9, so the passenger
		// walks toward that point. Two seconds later it has been destroyed.
		float away = Distance(target, waiting.transform.position);
		Engine.Run(1f);
		Assert.True(Distance(target, waiting.transform.position) < away - 0.9f);
		Engine.Run(2f);
		Assert.True(waiting == null);
		Assert.Same(vehicle.transform.Find("SP2"), other.transform.parent);
		// The drop-off is counted once, and the freed SP1 is the seat the next passenger takes.
		Assert.Equal(1, game.passengersDroppedCnt);
		Board(next);
		Assert.Same(vehicle.transform.Find("SP1"), next.transform.parent);
	}

	[Fact]
	public void CollisionTakesALifeOnceInTwoSecondsAndWaterThree()
	{
		// A second hit at the same instant takes nothing. A hit at 1.9 seconds is still ignored,
		// while one at 2.1 seconds takes a life.
		Engine.Frame();
		vehicle.SendMessage("OnCollisionEnter", new Collision());
		vehicle.SendMessage("OnCollisionEnter", new Collision());
		Assert.Equal(4, game.lives);
		Engine.Run(1.9f);
		vehicle.SendMessage("OnCollisionEnter", new Collision());
		Assert.Equal(4, game.lives);
		Engine.Run(0.2f);
		vehicle.SendMessage("OnCollisionEnter", new Collision());
		Assert.Equal(3, game.lives);

		// Water takes every remaining life at once and plays the crash sound.
		vehicle.SendMessage("OnTriggerEnter", GameObject.FindGameObjectWithTag("Water").GetComponent<Collider>());
		Assert.Equal(0, game.lives);
		Assert.Contains("Sound: crash", log.ToString());
	}

	[Fact]
	public void JumpTriggersSwitchTheCameras()
	{
		// JumpCam starts off. Each trigger reacts to the vehicle's collider by swapping which
		// camera is active.
		GameObject jumpCam = new GameObject("JumpCam"), playerCam = new GameObject("PlayerCam");
		jumpCam.SetActive(false);
		JumpTriggerEnter enter = new GameObject("JumpEnter").AddComponent<JumpTriggerEnter>();
		JumpTriggerExit exit = new GameObject("JumpExit").AddComponent<JumpTriggerExit>();
		enter.JumpCam = exit.JumpCam = jumpCam;
		enter.PlayerCam = exit.PlayerCam = playerCam;

		enter.gameObject.SendMessage("OnTriggerEnter", vehicle.GetComponent<Collider>());
		Assert.True(jumpCam.activeSelf);
		Assert.False(playerCam.activeSelf);
		exit.gameObject.SendMessage("OnTriggerEnter", vehicle.GetComponent<Collider>());
		Assert.False(jumpCam.activeSelf);
		Assert.True(playerCam.activeSelf);
	}
}
