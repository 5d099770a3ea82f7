using UnityEngine;

/// <summary>
/// The ride's manager, tagged "SimulM". Keeps the lives left and the count of passengers dropped.
/// </summary>
public class GameSimulationManager : MonoBehaviour
{
	public int lives = 5;
	public int passengersDroppedCnt;

	public void DeductLife(int cnt)
	{
		lives -= cnt;
	}

	public void IncrementPassengersDroppedCnt()
	{
		passengersDroppedCnt++;
	}
}
