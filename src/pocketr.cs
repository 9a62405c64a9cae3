using UnityEngine;

/// <summary>
/// Pool pocket trigger. The cue ball is a foul that brings a new one; every potted ball leaves the
/// table. In two-player mode the first pot sets the groups, an own ball keeps the turn (again), and
/// the 8 ends the game: the shooter wins if on the 8, else the other player.
/// </summary>
public class pocketr : MonoBehaviour {

	void OnTriggerEnter (Collider collision){
		GameObject g = collision.gameObject;
		if(g.name == "manna(Clone)"){
			Controllerr.foul = true;
			Controllerr.mana = true;
			Controllerr.fs = true;
		}else if(!g.name.StartsWith("ball_")){
			return;
		}else if(Controllerr.mode == 1){
			bool p1 = Controllerr.player1;
			int grp = ballr.group(g);
			if(g.name == "ball_8"){
				// the shooter wins when on the 8, else the other player
				bool aath = p1 ? Controllerr.p18 : Controllerr.p28;
				if(aath == p1) Controllerr.p1win = true;
				else Controllerr.p2win = true;
				Controllerr.isGameOver = true;
				Time.timeScale = 0;
			}else if(Controllerr.p1p == 0 && Controllerr.p2p == 0){
				Controllerr.p1p = p1 ? grp : 3 - grp;
				Controllerr.p2p = 3 - Controllerr.p1p;
				Controllerr.again = true;
			}else if(grp == (p1 ? Controllerr.p1p : Controllerr.p2p)){
				Controllerr.again = true;
			}
		}
		Destroy(g);
	}
}
