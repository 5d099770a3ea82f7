// Stand-in for the car-physics asset's vehicle controller, which is not here: the garage only switches it off.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
}
