/*
 * Keeps a rigidbody's height between -20 and -1.5 and slows it on hitting the named border
 * objects.
 */
using UnityEngine;

public class restrict : MonoBehaviour {
	
	

	// boundry applied
		public virtual void  FixedUpdate (){
		// Example: y = 0 becomes -1.5, and y = -25 becomes -20.
		float YRestictTo = Mathf.Clamp(transform.position.y,-20,-1.5f);
			transform.position = new Vector3(transform.position.x,YRestictTo,transform.position.z);
		}
		public virtual void  OnCollisionEnter ( Collision collision){
			// Quarters the x and z velocity and leaves y, so (8, 1, -4) becomes (2, 1, -1).
			if(collision.gameObject.name == "pborder"||collision.gameObject.name == "Leather"||collision.gameObject.name == "Pocket Net" ){
				GetComponent<Rigidbody>().velocity = new Vector3((GetComponent<Rigidbody>().velocity.x)/4,GetComponent<Rigidbody>().velocity.y,GetComponent<Rigidbody>().velocity.z);
				GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x,GetComponent<Rigidbody>().velocity.y,(GetComponent<Rigidbody>().velocity.z)/4);
			}
		}

}
