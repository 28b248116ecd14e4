using UnityEngine;

/// <summary>
/// Empty marker; enemy_ai finds its health bar child through this component.
/// </summary>
public class findme : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
