/*
 * Plays clip bg on a loop through the attached AudioSource when the saved music preference is 0.
 */
using UnityEngine;

public class muyic : MonoBehaviour {
	public AudioClip bg;
	
	//start 
	public virtual void  Start (){
		if(PlayerPrefs.GetInt("music")==0)
		{
			GetComponent<AudioSource>().loop=true;
			GetComponent<AudioSource>().clip = bg;
			GetComponent<AudioSource>().Play();
		}
	
	}
	
	public virtual void  Update (){
	}
}
