/*
 * Static tables that pair each upgrade code with its price by index: code 1 costs 5000 and code 3
 * costs 2500.
 */
using UnityEngine;

public class MyUpgradableItems : MonoBehaviour
{
    public static int[] itemCodes = new int[]
    {
        1,
        2,
        3,
        4,
        5,
        6
    };
    public static int[] itemPrices = new int[]
    {
        5000,
        5000,
        2500,
        2500,
        2500,
        2500
    };
}
