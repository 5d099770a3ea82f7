/*
 * Holds per-vehicle data set in the Inspector: identity, price, driving figures, camera framing,
 * upgrade flags and visual parts. The garage reads price and vehId, and vehId is 1-based into the
 * saved unlock array. Passengers read vehDoor to swing the door open and shut.
 */
using UnityEngine;

public class MyVehicleProp : MonoBehaviour
{
    public string vehName;
    public int vehId;
    public int price;
    public bool isUnlocked;
    public float maxSpeed = 5f;
    public float power = 5f;
    public float brake = 6f;
    public float handling = 6f;
    public float extraCashPercent;
    public int lives = 1;
    public float camHeight = 2f;
    public float camDistance = 6f;
    /// <summary>
    /// Optional: the passenger door code skips it when it is unassigned.
    /// </summary>
    public Transform vehDoor;
    public bool isABSEnabled;
    public bool isAntiRollBarEnabled;
    public bool isCrossPlyTyresEnabled;
    public bool isFogLampEnabled;
    public bool isRacingECUEnabled;
    public bool isCustomExhaustEnabled;
    public bool isNOS;
    public GameObject body;
    public int colorId;
    public int hornId;
    public GameObject shadow;
    public Material vehMaterial;
    public Material extraVehMaterial;
    public Texture[] vehTextures;
    public Texture[] extraVehTextures;
    public bool isColorChangeable;
    public GameObject[] HideInGame;
    public GameObject[] HideInGarage;
    public GameObject[] hornObjs;
    public GameObject HeadLightProjector;
}
