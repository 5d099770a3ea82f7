/*
 * Inspector-set references to a vehicle's goods container and arrow pointer, plus the arrow's
 * forward offset.
 */
using UnityEngine;

public class MyVehicleElements : MonoBehaviour
{
    public GameObject ContainerGoods;
    public GameObject ArrowPointer;
    public GameObject ArrowHolder;
    public float arrowFrontPos = 15f;
}
