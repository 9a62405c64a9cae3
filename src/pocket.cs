/*
 * Acts as a pocket trigger. When a ball object enters, it plays a drop sound and decides from
 * Controller's current target flags whether the pot is a foul. It then records the ball's name and
 * destroys the ball. The result is left in the static fields naam, pot and fal, which Start resets
 * and OnTriggerEnter only sets, never clears.
 */
using UnityEngine;

public class pocket : MonoBehaviour {
	/// <summary>
	/// Being static, these are shared by every pocket instance: naam holds the last potted ball's
	/// name, pot marks that a ball went in, and fal marks a foul.
	/// </summary>
	public static string naam;
	public static bool pot=false;
	public static bool fal;
	/// <summary>
	/// Played once per potted ball, and only when the sound preference is 0.
	/// </summary>
	public AudioClip poot;
	
	//start 
	public virtual void  Start (){
		naam=null;
		pot = false;
		fal= false;
	
	}
	
	public virtual void  Update (){
	}
	
	/// <summary>
	/// The names matched are ten red objects by exact scene name, plus the six coloured balls and
	/// manna as instantiated copies, which Unity names with a (Clone) suffix.
	/// </summary>
	public virtual void  OnTriggerEnter ( Collider collision){
		// The sound check guards only the next if statement, so with sound off the pot is still
		// judged and the ball still destroyed below.
		if(PlayerPrefs.GetInt("sound")==0)
		if(collision.gameObject.name=="red1"||collision.gameObject.name=="red2"||collision.gameObject.name=="red3"||collision.gameObject.name=="red4"||collision.gameObject.name=="red5"||collision.gameObject.name=="red6"||collision.gameObject.name=="red7"||collision.gameObject.name=="red8"||collision.gameObject.name=="red9"||collision.gameObject.name=="red10"||collision.gameObject.name=="yellow(Clone)"||collision.gameObject.name=="green(Clone)"||collision.gameObject.name=="brown(Clone)"||collision.gameObject.name=="blue(Clone)"||collision.gameObject.name=="pink(Clone)"||collision.gameObject.name=="black(Clone)"||collision.gameObject.name=="manna(Clone)"){
			GetComponent<AudioSource>().PlayOneShot(poot);
		}
		if(collision.gameObject.name=="yellow(Clone)"||collision.gameObject.name=="green(Clone)"||collision.gameObject.name=="brown(Clone)"||collision.gameObject.name=="blue(Clone)"||collision.gameObject.name=="pink(Clone)"||collision.gameObject.name=="black(Clone)"||collision.gameObject.name=="manna(Clone)"||collision.gameObject.name=="red1"||collision.gameObject.name=="red2"||collision.gameObject.name=="red3"||collision.gameObject.name=="red4"||collision.gameObject.name=="red5"||collision.gameObject.name=="red6"||collision.gameObject.name=="red7"||collision.gameObject.name=="red8"||collision.gameObject.name=="red9"||collision.gameObject.name=="red10"){
			// The Controller flags are tested in this order and only the first true one is judged.
			// With red set, any of the six colours is a foul; with any set, any red is a foul;
			// with a single colour set, every ball except that colour and manna is a foul. manna
			// sets no foul in any branch, and with no flag set nothing is a foul.
			if(Controller.red){
			if(collision.gameObject.name=="yellow(Clone)"||collision.gameObject.name=="green(Clone)"||collision.gameObject.name=="brown(Clone)"||collision.gameObject.name=="blue(Clone)"||collision.gameObject.name=="pink(Clone)"||collision.gameObject.name=="black(Clone)")
				fal=true;
			}else if(Controller.any){
			if(collision.gameObject.name=="red1"||collision.gameObject.name=="red2"||collision.gameObject.name=="red3"||collision.gameObject.name=="red4"||collision.gameObject.name=="red5"||collision.gameObject.name=="red6"||collision.gameObject.name=="red7"||collision.gameObject.name=="red8"||collision.gameObject.name=="red9"||collision.gameObject.name=="red10")
				fal=true;
			}else if(Controller.yel){
			if(collision.gameObject.name=="green(Clone)"||collision.gameObject.name=="brown(Clone)"||collision.gameObject.name=="blue(Clone)"||collision.gameObject.name=="pink(Clone)"||collision.gameObject.name=="black(Clone)"||collision.gameObject.name=="red1"||collision.gameObject.name=="red2"||collision.gameObject.name=="red3"||collision.gameObject.name=="red4"||collision.gameObject.name=="red5"||collision.gameObject.name=="red6"||collision.gameObject.name=="red7"||collision.gameObject.name=="red8"||collision.gameObject.name=="red9"||collision.gameObject.name=="red10")
				fal=true;
			}else if(Controller.gre){
			if(collision.gameObject.name=="yellow(Clone)"||collision.gameObject.name=="brown(Clone)"||collision.gameObject.name=="blue(Clone)"||collision.gameObject.name=="pink(Clone)"||collision.gameObject.name=="black(Clone)"||collision.gameObject.name=="red1"||collision.gameObject.name=="red2"||collision.gameObject.name=="red3"||collision.gameObject.name=="red4"||collision.gameObject.name=="red5"||collision.gameObject.name=="red6"||collision.gameObject.name=="red7"||collision.gameObject.name=="red8"||collision.gameObject.name=="red9"||collision.gameObject.name=="red10")
				fal=true;
			}else if(Controller.bro){
			if(collision.gameObject.name=="yellow(Clone)"||collision.gameObject.name=="green(Clone)"||collision.gameObject.name=="blue(Clone)"||collision.gameObject.name=="pink(Clone)"||collision.gameObject.name=="black(Clone)"||collision.gameObject.name=="red1"||collision.gameObject.name=="red2"||collision.gameObject.name=="red3"||collision.gameObject.name=="red4"||collision.gameObject.name=="red5"||collision.gameObject.name=="red6"||collision.gameObject.name=="red7"||collision.gameObject.name=="red8"||collision.gameObject.name=="red9"||collision.gameObject.name=="red10")
				fal=true;
			}else if(Controller.blu){
			if(collision.gameObject.name=="yellow(Clone)"||collision.gameObject.name=="green(Clone)"||collision.gameObject.name=="brown(Clone)"||collision.gameObject.name=="pink(Clone)"||collision.gameObject.name=="black(Clone)"||collision.gameObject.name=="red1"||collision.gameObject.name=="red2"||collision.gameObject.name=="red3"||collision.gameObject.name=="red4"||collision.gameObject.name=="red5"||collision.gameObject.name=="red6"||collision.gameObject.name=="red7"||collision.gameObject.name=="red8"||collision.gameObject.name=="red9"||collision.gameObject.name=="red10")
				fal=true;
			}else if(Controller.pin){
			if(collision.gameObject.name=="yellow(Clone)"||collision.gameObject.name=="green(Clone)"||collision.gameObject.name=="brown(Clone)"||collision.gameObject.name=="blue(Clone)"||collision.gameObject.name=="black(Clone)"||collision.gameObject.name=="red1"||collision.gameObject.name=="red2"||collision.gameObject.name=="red3"||collision.gameObject.name=="red4"||collision.gameObject.name=="red5"||collision.gameObject.name=="red6"||collision.gameObject.name=="red7"||collision.gameObject.name=="red8"||collision.gameObject.name=="red9"||collision.gameObject.name=="red10")
				fal=true;
			}else if(Controller.bla){
			if(collision.gameObject.name=="yellow(Clone)"||collision.gameObject.name=="green(Clone)"||collision.gameObject.name=="brown(Clone)"||collision.gameObject.name=="blue(Clone)"||collision.gameObject.name=="pink(Clone)"||collision.gameObject.name=="red1"||collision.gameObject.name=="red2"||collision.gameObject.name=="red3"||collision.gameObject.name=="red4"||collision.gameObject.name=="red5"||collision.gameObject.name=="red6"||collision.gameObject.name=="red7"||collision.gameObject.name=="red8"||collision.gameObject.name=="red9"||collision.gameObject.name=="red10")
				fal=true;
			}
			// Example: with Controller.red set and pink(Clone) entering, fal becomes true, naam is
			// "pink(Clone)", pot is true and the ball is removed.
			naam = collision.gameObject.name;
			pot = true;
			
			// Removing the ball means it can't be potted a second time.
			Destroy(collision.gameObject);
		
		}

	}
}
