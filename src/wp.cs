/*
 * Waypoint listing its successors; ai_bot follows only the first entry.
 */
using UnityEngine;

public class wp : MonoBehaviour {

	public Transform[] nextWp;
}
