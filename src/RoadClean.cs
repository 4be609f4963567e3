/*
 * Handles a body whose collisions finish certain levels. Update makes it light (mass 10) while
 * GameManager is active and nearly immovable (mass 10000) otherwise. Touching a Receive-tagged
 * object ends level 1 at once. On levels 3, 5 and 6, the first Terrain contact starts a timed
 * sequence that moves the camera to a fixed view and then completes the level. Leaving a
 * Road-tagged object sets isClean back to true.
 */
using UnityEngine;
using System.Collections;

public class RoadClean : MonoBehaviour {
	public GameObject rccCam;
	public Transform level3Cam;
	public Transform level5Cam;
	public Transform level6Cam;
	
	void Update () {
		if( GameManager.Instance.isActive == true)
		{
			gameObject.GetComponent<Rigidbody>().mass = 10f;
		}
		else if( GameManager.Instance.isActive == false)
		{
			gameObject.GetComponent<Rigidbody>().mass = 10000f;
		}
		
		if( GameManager.Instance.isPlaced == true && !GameManager.Instance.isLevelComplete)
		{
		
		}
	}
	
	void OnCollisionEnter(Collision col)
	{
		switch( Preferences.Instance.Level)
		{
		case 1:
			if( col.gameObject.tag == "Receive" && !GameManager.Instance.isLevelComplete)
			{
				GameManager.Instance.isClean = false;
				FindObjectOfType<GameLogic>().OnLevelComplete();
			}
			break;

		case 2:
			break;
		
		case 3:
			// isPlaced lets only the first Terrain contact start the sequence; later contacts are
			// ignored.
			if( col.gameObject.tag == "Terrain" && !GameManager.Instance.isPlaced)
			{
				GameManager.Instance.isClean = false;
				GameManager.Instance.isPlaced = true;
				Fader.Instance.FadeIn(1);
				StartCoroutine( LevelComplete(2));
			}
			break;
		
		case 4:
			break;
		
		case 5:
			if( col.gameObject.tag == "Terrain" && !GameManager.Instance.isPlaced)
			{
				GameManager.Instance.isClean = false;
				GameManager.Instance.isPlaced = true;
				Fader.Instance.FadeIn(1);
				StartCoroutine( LevelComplete(2));
			}
			break;
		
		case 6:
			if( col.gameObject.tag == "Terrain" && !GameManager.Instance.isPlaced)
			{
				GameManager.Instance.isClean = false;
				GameManager.Instance.isPlaced = true;
				Fader.Instance.FadeIn(1);
				StartCoroutine( LevelComplete(2));
			}
			break;
		}
	}

	void OnCollisionExit( Collision col)
	{
		if( col.gameObject.tag == "Road")
		{
			GameManager.Instance.isClean = true;
		}
	}
	
	/// <summary>
	/// With t = 2, the fade-out starts two seconds after contact, and the level completes five
	/// seconds after that, seven seconds in all. The follow camera's two scripts are disabled first
	/// so they do not move it away from the fixed view.
	/// </summary>
	IEnumerator LevelComplete(int t)
	{	
		yield return new WaitForSeconds(t);
		Fader.Instance.FadeOut(1);
		rccCam.GetComponent<RCCCamManager>().enabled =false;
		rccCam.GetComponent<RCCCarCamera>().enabled =false;
		
		if( Preferences.Instance.Level == 3)
		{
			rccCam.transform.position = level3Cam.position;
			rccCam.transform.rotation = level3Cam.rotation;	
		}
		else if( Preferences.Instance.Level == 5)
		{
			rccCam.transform.position = level5Cam.position;
			rccCam.transform.rotation = level5Cam.rotation;	
		}
		else if( Preferences.Instance.Level == 6)
		{
			rccCam.transform.position = level6Cam.position;
			rccCam.transform.rotation = level6Cam.rotation;	
		}

		Destroy( GameObject.Find("DummyHurdle"));
		yield return new WaitForSeconds(5);
		
		if( !GameManager.Instance.isLevelComplete)
		{
			FindObjectOfType<GameLogic>().OnLevelComplete();
		}	
	}
}
