/*
 * Draws the title menu with immediate-mode GUI, scaling a 1024 by 768 layout to the screen. It
 * loads the GamePlay scene one second after Play is pressed. The other two buttons play a click
 * and open store pages in the browser.
 */
using UnityEngine;
using System.Collections;

public class MenuScript : MonoBehaviour {

    private Vector3 scale;

    public AudioClip sound;
    public Texture logo;
    public GUIStyle playbtn;
    public GUIStyle morebtn;
    public GUIStyle ratebtn;
    public bool play;

    /// <summary>
    /// Every Rect in OnGUI is written in this layout size.
    /// </summary>
    private float originalWidth = 1024;
    private float originalHeight = 768;

    void Awake()
    {
        // A timeScale of 0 carried over from gameplay would keep the one-second wait in
        // waitforloading from ending.
        Time.timeScale = 1;
    }
    void Start()
    {
        Time.timeScale = 1;
        GetComponent<AudioSource>().Play();

    }
	void OnGUI()
    {
        Debug.Log(" Time sace is " + Time.timeScale);
        // For example, a 2048 by 1536 screen gives 2 on both axes, so the 480-wide logo draws 960
        // pixels wide.
        scale.x = Screen.width / originalWidth; // calculate hor scale   
        scale.y = Screen.height / originalHeight; // calculate vert scale
        scale.z = 1;
        var svMat = GUI.matrix; // save current matrix

        // Only position and size are scaled. The saved matrix is put back at the end so that later
        // GUI drawing isn't scaled.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        // The logo is centred: 512 minus half of 480 places it at x 272.
        GUI.DrawTexture(new Rect(originalWidth/2 - 240,70,480,200),logo);
        if(GUI.Button(new Rect(originalWidth/2 - 114,originalHeight/2 + 40,228,94),"" ,playbtn)) {

            StartCoroutine(waitforloading());
            
        }
        if(GUI.Button(new Rect(originalWidth/2 -320,originalHeight/2 + 220,210,80),"",morebtn)) {
            
			GetComponent<AudioSource>().PlayOneShot(this.sound);
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games");	
			
        }
        if(GUI.Button(new Rect(originalWidth/2 + 110,originalHeight/2 + 220,210,80), "", ratebtn)) {
        GetComponent<AudioSource>().PlayOneShot(this.sound);
		
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.angry.deer.revenge");
        }

        GUI.matrix = svMat; // restore matrix
        
	}
IEnumerator waitforloading() {
			// The click starts first, and the scene loads after the one-second scaled wait,
			// showing the handheld activity indicator.
			GetComponent<AudioSource>().PlayOneShot(this.sound);
			yield return new WaitForSeconds(1);
			Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
			Handheld. StartActivityIndicator();
			UnityEngine.SceneManagement.SceneManager.LoadScene("GamePlay");
        }
}
