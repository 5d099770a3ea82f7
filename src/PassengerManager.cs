/*
 * Tracks who rides in the vehicle. A fixed-size seat array holds the passenger objects, and a
 * separate counter holds how many are aboard. A passenger calls Increment when it boards, which
 * fills the lowest free seat, and Decrement when it leaves. Its index in the array then picks the
 * seat transform it sits in.
 */
using UnityEngine;

public class PassengerManager : MonoBehaviour
{
    /// <summary>
    /// Seat limit. Start sizes the array to it.
    /// </summary>
    public static int maxPassengers = 3;
    /// <summary>
    /// Kept apart from the array, so callers read the count without scanning the seats.
    /// </summary>
    public int passengerCnt;
    public GameObject[] passengers;

    private void Start()
    {
        this.passengers = new GameObject[PassengerManager.maxPassengers];
        for (int i = 0; i < PassengerManager.maxPassengers; i++)
        {
            this.passengers[i] = null;
        }
    }

    public int GetPassengerCount()
    {
        return this.passengerCnt;
    }

    public void IncrementPassengerCount(GameObject passenger)
    {
        if (this.passengerCnt < PassengerManager.maxPassengers)
        {
            // Fills the lowest empty slot first: with slots 0 and 2 taken, a newcomer takes slot
            // 1.
            for (int i = 0; i < PassengerManager.maxPassengers; i++)
            {
                if (this.passengers[i] == null)
                {
                    this.passengers[i] = passenger;
                    break;
                }
            }
            this.passengerCnt++;
        }
    }

    public void DecrementPassengerCount(GameObject passenger)
    {
        if (this.passengerCnt > 0)
        {
            // Clears every slot holding this object.
            for (int i = 0; i < PassengerManager.maxPassengers; i++)
            {
                if (this.passengers[i] == passenger)
                {
                    this.passengers[i] = null;
                }
            }
            this.passengerCnt--;
        }
    }
}
