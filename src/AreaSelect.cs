using UnityEngine;
using UnityEngine.UI;

public class AreaSelect : MonoBehaviour
{
   

    // Use this for initialization
    void Start ()
    {

     
    }

    // Update is called once per frame
    void Update ()
    {
		
	}
    /// <summary>
    /// Writes 1 under the key CitySelected and leaves the other area's key as it is.
    /// </summary>
    public void City()
    {
        PlayerPrefs.SetInt("CitySelected", 1);
    }
    public void Village()
    {
        PlayerPrefs.SetInt("VillageSelected", 1);
    }
}
