using UnityEngine;

/// <summary>
/// Chase camera that follows target from behind with damped yaw.
/// </summary>
public class SmoothFollowC : MonoBehaviour {
	public float anglefixed;
	public float yfixed;
	public Transform target;
	
	public Transform target1;
	public Transform target2;
	public Transform target3;

	public int indexCam;

	public float distance = 10.0f;
	
	public float height = 5.0f;
	
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	
	private Transform myTr;
	
	// Use this for initialization
	void Start() {
		myTr = transform;
	}

	public void camcontrol()
	{
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = myTr.eulerAngles.y;
		float currentHeight = myTr.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		myTr.position = target.position;
		myTr.position -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		myTr.position = new Vector3(myTr.position.x,currentHeight,myTr.position.z);
		
		// Always look at the target
		transform.LookAt (target);
	}

	// Update is called once per frame
	void Update () {
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		// Damping scales with frame time, so rotationDamping 0.68 at 60 fps closes about 1.1% of
		// the remaining yaw per frame.
		float currentRotationAngle = myTr.eulerAngles.y;
		float currentHeight = myTr.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		myTr.position = target.position;
		// Puts the camera distance units behind along the damped yaw; yaw 0 and distance 30 puts
		// it 30 units toward -z from the target.
		myTr.position -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		myTr.position = new Vector3(myTr.position.x,currentHeight,myTr.position.z);
		
		// Always look at the target
		transform.LookAt (target);
	}

	/// <summary>
	/// Runs after every Update, so pitch is always anglefixed and height always yfixed when
	/// rendered.
	/// </summary>
	void LateUpdate(){
		transform.rotation = Quaternion.Euler (new Vector3 (anglefixed, transform.rotation.eulerAngles.y, 0f));	
		transform.position = new Vector3 (transform.position.x, yfixed, transform.position.z);
	}

	public void CamSelect()
	{
		// Cycles 0, 1, 2 and back to 0, selecting target1 to target3 with identical settings.
		indexCam ++;
		if(indexCam > 2)
		{
			indexCam = 0;
		}
		if(indexCam == 0)
		{
			distance = 30f;
			
			height = 50.0f;
			target = target1;
			heightDamping = 2f;
			rotationDamping = 0.68f;
			// Applies one follow step at once, and myTr must already be set by Start.
			camcontrol ();
		}
		if(indexCam == 1)
		{
			distance = 30f;
			
			height = 50.0f;
			target = target2;
			heightDamping = 2f;
			rotationDamping = 0.68f;
			camcontrol ();		
		}
		if(indexCam == 2)
		{
			distance = 30f;
			
			height = 50.0f;
			heightDamping = 2f;
			rotationDamping = 0.68f;
			target = target3;
			camcontrol ();
		}
	}
}
