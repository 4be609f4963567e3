/*
 * Ends levels 2 and 4 when the player enters a trigger tagged Finish. The screen fades in and the
 * body's position is frozen; two seconds later the screen fades out. GameLogic then completes the
 * level unless GameManager already marks it complete. Triggers are ignored on every other level.
 */
using UnityEngine;
using System.Collections;

public class PlayerTaskManager : MonoBehaviour {
	void OnTriggerEnter(Collider other)
	{	
		switch( Preferences.Instance.Level)
		{
		case 1:
			break;
		
		case 2:
			if( other.tag == "Finish")
			{
				Fader.Instance.FadeIn( 1.0f);
				gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
				StartCoroutine( FadeOut(2));
			}
			break;

		case 3:
			break;

		case 4:
			if( other.tag == "Finish")
			{
				Fader.Instance.FadeIn( 1.0f);
				gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
				StartCoroutine( FadeOut(2));
			}
			break;

		case 5:
			break;
			
		case 6:
			break;
		}
	}

	IEnumerator FadeOut(int t)
	{
		yield return new WaitForSeconds(t);

		Fader.Instance.FadeOut( 1.0f);
		if( !GameManager.Instance.isLevelComplete)
		{
			FindObjectOfType<GameLogic>().OnLevelComplete();
		}
	}

	IEnumerator FadeOutWithContinue(int t)
	{
		yield return new WaitForSeconds(t);
		Fader.Instance.FadeOut( 1.0f);
	}
}
