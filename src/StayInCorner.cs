/*
 * A component whose Start method is empty, so it adds no behaviour.
 */
using UnityEngine;

public class StayInCorner : MonoBehaviour {

	void Start () {
	
	}
}
