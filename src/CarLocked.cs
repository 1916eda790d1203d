/*
 * Plain data holder: a car's locked flag and its price.
 */
using UnityEngine;

public class CarLocked : MonoBehaviour
{
    public bool carLocked = false;
    public int carPrice = 0;
}
