using UnityEngine;

public class dogcam : MonoBehaviour {
	public GameObject[] CamLook;
	public GameObject DogCamLook;

	private bool smooth = true;		// Is the camera motion smoothed?
	private float smoothSpeed = 0.1f;	// The higher the value, the faster the motion.
	private Vector3 offset = new Vector3(0, 0f, -6.5f);// The offset from the object.

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The camera moves only in free mode and is left alone otherwise.
		if (PlayerPrefs.GetInt ("FreeMode") == 1) {
			// CamCheck chooses a CamLook entry plus offset, or DogCamLook with no offset.
			if (DogApperance.CamCheck) {

				// "Entered" must be a valid CamLook index. The offset puts the camera 6.5 units
				// back on world z.
				Vector3 desiredPosition = CamLook [PlayerPrefs.GetInt ("Entered")].transform.position + offset;
				if (smooth) {
					// Lerp at 0.1 closes 10% of the remaining gap per frame, so the easing depends
					// on frame rate.
					transform.position = Vector3.Lerp (transform.position, desiredPosition, smoothSpeed);
					transform.rotation = CamLook [PlayerPrefs.GetInt ("Entered")].transform.rotation;
				}
				else
					transform.position = desiredPosition;
				
				}

				else {
					Vector3 desiredPosition = DogCamLook.transform.position;
					if (smooth) {
						transform.position = Vector3.Lerp (transform.position, desiredPosition, smoothSpeed);
						transform.rotation = DogCamLook.transform.rotation;
					}
					else
						transform.position = desiredPosition;
					
					}

		}
	}
	

}
