using UnityEngine;

/// <summary>
/// The pool cue ball (prefab manna). Controllerr.next is raised once a shot is over: the cue ball
/// has moved in play and every ball has come to rest. In two-player mode the first ball it touches
/// decides a foul, which gives the other player ball in hand.
/// </summary>
public class ballr : MonoBehaviour {
	bool chala;
	GameObject pehla;

	void FixedUpdate (){
		if(Controllerr.mset) return;
		bool ruka = true;
		foreach(Rigidbody r in FindObjectsOfType<Rigidbody>())
			if(r.gameObject.name.StartsWith("ball_") && r.velocity.magnitude > 0) ruka = false;
		if(GetComponent<Rigidbody>().velocity.magnitude > 0){
			chala = true;
		}else if(chala && ruka){
			chala = false;
			// no ball touched
			if(Controllerr.mode == 1 && pehla == null) faul();
			pehla = null;
			Controllerr.next = true;
		}
	}

	void OnCollisionEnter (Collision collision){
		if(Controllerr.mset || pehla != null || !collision.gameObject.name.StartsWith("ball_")) return;
		pehla = collision.gameObject;
		if(Controllerr.mode != 1) return;
		int apna = Controllerr.player1 ? Controllerr.p1p : Controllerr.p2p;
		bool aath = Controllerr.player1 ? Controllerr.p18 : Controllerr.p28;
		if(aath){
			if(pehla.name != "ball_8") faul();
		}else if(apna == 0){
			if(pehla.name == "ball_8") faul();
		}else if(group(pehla) != apna){
			faul();
		}
	}

	void faul (){
		Controllerr.foul = true;
		Controllerr.fs = true;
	}

	// 1 for the balls under full, 2 under half, 0 for the 8
	public static int group (GameObject g){
		if(g.transform.parent == null) return 0;
		if(g.transform.parent.gameObject.name == "full") return 1;
		if(g.transform.parent.gameObject.name == "half") return 2;
		return 0;
	}
}
