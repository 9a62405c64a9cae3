using UnityEngine;

/// <summary>
/// The speedo challenge's clock on TimmeerGame: while active it counts 30 s of game time down,
/// showing the whole seconds left, then activates gameWin, which ends the game.
/// </summary>
public class gameTimer : MonoBehaviour {
	public GameObject gameWin;
	public GUIStyle labelStyle;
	float baki = 30;

	public virtual void Update (){
		baki -= Time.deltaTime;
		if(baki <= 0){
			baki = 0;
			gameWin.SetActive(true);
		}
	}

	public virtual void OnGUI (){
		GUI.Label(new Rect(540,10,200,100), Mathf.CeilToInt(baki).ToString(), labelStyle);
	}
}
