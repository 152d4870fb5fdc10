/*
 * Sets up a level's intro from the saved "SelectLevel" value. It enables that level's scene
 * object, sets the bomb countdown and the lighting, and places the player and intro camera at that
 * level's marks while the player stays hidden. Level 4 instead swings the camera between two marks
 * every two seconds. Once other code sets the static activewait flag, Update starts wait1 a single
 * time. After delayTime it stops the swing, hides the intro camera and shows the player, jump
 * button and gameplay object.
 */
using UnityEngine;
using System.Collections;

public class ActiveObjects : MonoBehaviour {
	
	public GameObject jumpButton;
	public float delayTime;
	public GameObject[] startScene;
	public GameObject[] playerPos;
	public GameObject[] initCamPos;
	private bool toggle; 
	public GameObject initialCamera;
	public GameObject gamePlay;
	public GameObject player;
	/// <summary>
	/// Static so other scripts can signal the end of the intro. Start clears it so a value left
	/// over from an earlier scene load does not skip the intro.
	/// </summary>
	public static bool activewait=false;
	/// <summary>
	/// Makes Update start wait1 only on the first frame that activewait is true.
	/// </summary>
	private bool once;
	public  Material[] skyboxs;
	
	void Start () {
		SceneActivation();
		initialCamera.SetActive(true);	
		player.SetActive(false);
		activewait = false;
		// Levels below 4 and from 5 up use the same marks for player and camera. playerPos and
		// initCamPos need an entry at the level index, and the Debug.Log at the end reads
		// playerPos at that index for level 4 too.
		if(PlayerPrefs.GetInt("SelectLevel") < 4)
		{
			player.transform.position = playerPos[PlayerPrefs.GetInt("SelectLevel")].transform.position;
			player.transform.localRotation = playerPos[PlayerPrefs.GetInt("SelectLevel")].transform.localRotation;
			initialCamera.transform.position = initCamPos[PlayerPrefs.GetInt("SelectLevel")].transform.position;
			initialCamera.transform.localRotation = initCamPos[PlayerPrefs.GetInt("SelectLevel")].transform.localRotation;
		}else if(PlayerPrefs.GetInt("SelectLevel") == 4)
		{
			// Runs Toggle at once and then every 2 seconds until wait1 cancels it.
			InvokeRepeating("Toggle",0f,2f);
		}else if(PlayerPrefs.GetInt("SelectLevel") >= 5)
		{
			player.transform.position = playerPos[PlayerPrefs.GetInt("SelectLevel")].transform.position;
			player.transform.localRotation = playerPos[PlayerPrefs.GetInt("SelectLevel")].transform.localRotation;
			initialCamera.transform.position = initCamPos[PlayerPrefs.GetInt("SelectLevel")].transform.position;
			initialCamera.transform.localRotation = initCamPos[PlayerPrefs.GetInt("SelectLevel")].transform.localRotation;
		}
		jumpButton.SetActive(false);

		Debug.Log(playerPos[PlayerPrefs.GetInt("SelectLevel")].transform.name);
	}
	
	/// <summary>
	/// Each call flips toggle. When it is true, the player goes to its level mark and the camera to
	/// mark 2; when false, the camera goes to the level's own mark. For level 4 the camera
	/// therefore alternates between initCamPos[2] and initCamPos[4].
	/// </summary>
	void Toggle(){
		toggle = !toggle;	
		if(toggle){
			player.transform.position = playerPos[PlayerPrefs.GetInt("SelectLevel")].transform.position;
			player.transform.localRotation = playerPos[PlayerPrefs.GetInt("SelectLevel")].transform.localRotation;
			initialCamera.transform.position = initCamPos[2].transform.position;
			initialCamera.transform.localRotation = initCamPos[2].transform.localRotation;
		}else{
			initialCamera.transform.position = initCamPos[PlayerPrefs.GetInt("SelectLevel")].transform.position;
			initialCamera.transform.localRotation = initCamPos[PlayerPrefs.GetInt("SelectLevel")].transform.localRotation;
		
		}
	}
	
	void Update () {
		if(activewait==true && once==false)
		{
		once = true;
		StartCoroutine("wait1");
		}
}
	/// <summary>
	/// Enables only the startScene entry whose index equals the level and sets the countdown in
	/// seconds for it, e.g. level 5 gives 22 s. A level with no matching branch keeps whatever
	/// activationTime already held.
	/// </summary>
	void SceneActivation()
	{
		for(int i=0;i<startScene.Length;i++)
		{
			if(i==PlayerPrefs.GetInt("SelectLevel"))
            {
				startScene[i].SetActive(true);
				if(i==0)
				{
				BombDisposeTimer.activationTime = 70f;
				}
				if(i==1)
				{
				BombDisposeTimer.activationTime = 60f;
				}
				if(i==2)
				{
				BombDisposeTimer.activationTime = 55f;
				}
				if(i==3)
				{
				BombDisposeTimer.activationTime = 80f;
				}
				if(i==4)
				{
				BombDisposeTimer.activationTime = 50f;
				}
				if(i==5)
				{
				BombDisposeTimer.activationTime = 22f;
				}
				if(i==6)
				{
				BombDisposeTimer.activationTime = 60f;
				}
				if(i==7)
				{
				BombDisposeTimer.activationTime = 40f;
				}
				if(i==8)
				{
				BombDisposeTimer.activationTime = 50f;
				}
				if(i==9)
				{
				BombDisposeTimer.activationTime = 50f;
				}
				if(i==10)
				{
				BombDisposeTimer.activationTime = 35f;
				}
				if(i==11)
				{
				BombDisposeTimer.activationTime = 30f;
				}
				if(i==12)
				{
				BombDisposeTimer.activationTime = 60f;
				}
				if(i==13)
				{
				BombDisposeTimer.activationTime = 45f;
				}
				if(i==14)
				{
				BombDisposeTimer.activationTime = 60f;
				}
				if(i==15)
				{
				BombDisposeTimer.activationTime = 60f;
				RenderSettings.ambientLight = Color.black;
				RenderSettings.skybox = skyboxs[0];
				}
				// Levels 14 and up turn off the object named "Directional light" and use
				// skyboxs[0]. ambientLight is written several times, and the last write, a dark
				// green (0.1, 0.5, 0.1), is the one that stays.
				if(i>=14)
				{
				RenderSettings.ambientLight = Color.black;
				RenderSettings.skybox = skyboxs[0];
				GameObject.Find("Directional light").SetActive(false);
				RenderSettings.ambientLight = Color.green;
				RenderSettings.ambientLight = new Color( 0.1f, 0.5f, 0.1f, 1.0f );
				Debug.Log("Chara");
				}
			}
		else
			{
		startScene[i].SetActive(false);			
			}
		}
	}
	
	/// <summary>
	/// Started from Update after activewait is set. startScene[0] is hidden whatever the level, so
	/// another level's scene object stays active.
	/// </summary>
	IEnumerator wait1()
	{
		yield return new WaitForSeconds(delayTime);
		CancelInvoke("Toggle");
		startScene[0].SetActive(false);		
		initialCamera.SetActive(false);	
		player.SetActive(true);		
		jumpButton.SetActive(true);
		gamePlay.SetActive(true);		
	}
	
	
}
