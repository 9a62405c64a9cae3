using UnityEngine;

/// <summary>
/// The snooker cue ball (prefab manna). next is raised once a shot is over: the cue ball has moved
/// in play and every ball on the table has come to rest. The first ball it touches in the shot
/// decides a foul, and with any colour on that ball is the nomination.
/// </summary>
public class ball : MonoBehaviour {
	public static bool next;
	public static bool foul;
	// names by value: red 1, yellow 2 ... black 7
	static string[] rang = {"", "red", "yellow(Clone)", "green(Clone)", "brown(Clone)", "blue(Clone)", "pink(Clone)", "black(Clone)"};
	bool chala;
	int pehla;

	public virtual void FixedUpdate (){
		if(Controller.mset) return;
		bool ruka = true;
		// every ball on the table carries restrict
		foreach(restrict r in FindObjectsOfType<restrict>())
			if(r.GetComponent<Rigidbody>().velocity.magnitude > 0) ruka = false;
		if(GetComponent<Rigidbody>().velocity.magnitude > 0){
			chala = true;
		}else if(chala && ruka){
			chala = false;
			// no ball touched
			if(pehla == 0) faul(0);
			pehla = 0;
			next = true;
		}
	}

	public virtual void OnCollisionEnter ( Collision collision){
		int maal = keemat(collision.gameObject.name);
		if(Controller.mset || pehla != 0 || maal == 0) return;
		pehla = maal;
		if(Controller.any){
			if(maal == 1) faul(1);
			Controller.tyel = maal == 2;
			Controller.tgre = maal == 3;
			Controller.tbro = maal == 4;
			Controller.tblu = maal == 5;
			Controller.tpin = maal == 6;
			Controller.tbla = maal == 7;
		}else if(maal != on()){
			faul(maal);
		}
	}

	// value of the ball on, 0 while any colour is on
	static int on (){
		if(Controller.red) return 1;
		if(Controller.yel) return 2;
		if(Controller.gre) return 3;
		if(Controller.bro) return 4;
		if(Controller.blu) return 5;
		if(Controller.pin) return 6;
		if(Controller.bla) return 7;
		return 0;
	}

	static int keemat (string naam){
		if(naam.StartsWith("red")) return 1;
		int i = System.Array.IndexOf(rang, naam);
		return i < 2 ? 0 : i;
	}

	// penalty: the highest of 4, the ball on and the ball hit
	void faul (int maal){
		foul = true;
		Controller.minus = System.Math.Max(4, System.Math.Max(on(), maal));
	}
}
