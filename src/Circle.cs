using UnityEngine;

public class Circle : MonoBehaviour {
	
	public Transform player;			// The position that that camera will be following.
	public Transform Campos1;
	public float distance = 2.0f;        // The camera follows at this distance behind the position
	float height = 2.0f;          // The extra height of the camera position above the position
	public float angle;
	float rotationDamping = 2.0f;  // How smoothly the camera catches up with it's target rotation angle.
	float heightDamping = 2.0f;    // How smoothly the camera catches up with it's target height.
	
	Vector3 Currentpos;
	Vector3 Currentangles;
	Vector3 Thispos;
	Vector3 Thisrot;
	void Update()
	{
		Cam();
		// One degree per frame, so orbit speed follows frame rate.
		angle =angle+1;
	}
	void Cam()
	{
		if(!player)
			return;
		
		float wantedRotationAngle = player.eulerAngles.y+angle;
		float wantedHeight = player.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		// Height lerps from the player's height, not the camera's: at 60 fps t is about 0.033, so
		// the camera sits about 0.07 above the player, not 2.
		float currentHeight = player.position.y;
		
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		// Only the angle is damped; position is rebuilt from the player each frame.
		transform.position = player.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		transform.LookAt(player);
	}
}
