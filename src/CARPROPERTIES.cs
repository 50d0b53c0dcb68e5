/*
 * Holds a car's price plus current and maximum speed, acceleration and suspension.
 */
using UnityEngine;

public class CARPROPERTIES : MonoBehaviour {
	public int price;
	public int MaxSpeed=320;
	public int MaxSuspension=200;
	public int MaxAcc=100;
    public int Speed=180;
	public int Acc=30;
	public int Suspension=50;
}
