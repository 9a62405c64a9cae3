/*
 * Drives a menu scene drawn with immediate-mode GUI. A set of private bool flags picks which
 * screen OnGUI draws each frame. Public methods, such as the mode and flag pickers, move between
 * those screens by flipping the flags and writing the chosen mode, names and flag indices into
 * Global and PlayerPrefs. Start restores saved names and indices and launches udfstart, which
 * starts the music and switches to the play state. The two-player path runs nam1, then c1 via
 * OneNameNext, nam2 via a player pick, c2 via opponentNext, vs via an opponent pick, and
 * VersusNext loads the Play scene.
 */
using UnityEngine;
using System.Collections;

public class main_menu : MonoBehaviour {
	
	//general variables
	private float native_width = 1280;
	private float native_height = 800;
	
	//skinssss
	public GUIStyle sound_on;
	public GUIStyle sound_off;
	public GUIStyle music_on;
	public GUIStyle music_off;
	public GUIStyle help;
	public GUIStyle btn_practice;
	public GUIStyle btn_play;
	public GUIStyle yes;
	public GUIStyle no;
	public GUIStyle close;
	public GUIStyle labelStyle;
	
	//flagggsss
	public GUIStyle aus;
	public GUIStyle bel;
	public GUIStyle bra;
	public GUIStyle chi;
	public GUIStyle eng;
	public GUIStyle ger;
	public GUIStyle ire;
	public GUIStyle sco;
	public GUIStyle thi;
	public GUIStyle wal;
	
	//banner textures
	public Texture pbg;
	public Texture bg;
	public Texture obg;
	public Texture quit_bg;
	public Texture help_bg;
	public Texture lod;
	public Texture dark;
	public Texture kpp;
	/// <summary>
	/// Global.p1 and Global.p2 index this array on the versus screen, so the pick methods must keep
	/// those values within 0 to 9.
	/// </summary>
	public Texture[] flags = new Texture[10];
	
	//input namesss
	public GUIStyle tbox1;
	public GUIStyle tbox2;
	public GUIStyle next;
	
	//gui controller
	private bool ishelp;
	private bool isplay;
	private bool isquit;
	private bool issplash;
	private bool kala;
	private bool loding;
	private bool pinfo;
	private bool nam1;
	private bool nam2;
	private bool c1;
	private bool c2;
	private bool vs;
	//game audios
	public AudioClip bg_music;
	public AudioClip click_sound;
	
	/// <summary>
	/// Lets TwoPlayer schedule its own repeat only once; Start clears it.
	/// </summary>
	public bool onceBool;

	public GameObject slectionPlayr;
	public GameObject slectionOpponent;
	public GameObject slectionOpponentFlags;
	public GameObject versusFlags;

	public GameObject SoundLbl;
	/// <summary>
	/// Static, so the value set here outlives this component when another scene loads: 0 for
	/// practice and two-player, 1 for the challenge mode.
	/// </summary>
	public static int SpeedoState;
	
	//start of the script
	public virtual void  Start (){
		SpeedoState = 0;
		onceBool = false;
		//play speed = 1;
		Time.timeScale = 1;
		
		//for when return to this level again
		Global.name1 = PlayerPrefs.GetString ("p1n",string.Empty);
		Global.name2 = PlayerPrefs.GetString ("p2n",string.Empty);
		Global.p1 = PlayerPrefs.GetInt ("p1c");
		Global.p2 = PlayerPrefs.GetInt ("p2c");
		// The splash state is switched on only when Controller.splash is false.
		if(!Controller.splash){
		
		
		issplash=true;
			isplay = false;
		ishelp=false;
			isquit = false;
		}
		StartCoroutine(udfstart());
	
		//to close all loadings and stuff
		Handheld.StopActivityIndicator();
	}
	
	public IEnumerator udfstart (){
		//lets make a waiting time for splash screen for only once
		
		
		if(!Controller.splash) yield return new WaitForSeconds (0);
		//music when ended splash screen
		if(PlayerPrefs.GetInt("music")==0)
		{
			GetComponent<AudioSource>().loop=true;
			GetComponent<AudioSource>().clip = bg_music;
			GetComponent<AudioSource>().Play();
		}
		//now the menu
		issplash = false;
		isplay = true;
		ishelp=false;
		isquit = false;
		
	}
	
	/// <summary>
	/// Sets mode 0 with SpeedoState 0 and loads the Play scene; SpeedoChallange differs only in
	/// setting SpeedoState to 1.
	/// </summary>
	public virtual void  PracticeMode (){
		//sound when menu button is clicked
		if(PlayerPrefs.GetInt("sound")==0)
			GetComponent<AudioSource>().PlayOneShot(click_sound);
		Global.mode=0;
		isplay = false;
		pinfo=true;
		Application.LoadLevel("Play");
		SpeedoState =0;
	}
	
	public virtual void  SpeedoChallange (){
		//sound when menu button is clicked
		if(PlayerPrefs.GetInt("sound")==0)
			GetComponent<AudioSource>().PlayOneShot(click_sound);
		Global.mode=0;
		isplay = false;
		pinfo=true;
		Application.LoadLevel("Play");
		SpeedoState =1;
	}
	
	public virtual void  TwoPlayer (){
		//sound when menu button is clicked
		if(PlayerPrefs.GetInt("sound")==0)
			GetComponent<AudioSource>().PlayOneShot(click_sound);
		Global.mode=1;
		isplay = false;
		nam1 = true;
		// The first call schedules one repeat of TwoPlayer 0.2 seconds later. On that repeat
		// onceBool is already true, so nothing more is queued and nam1 is just set again.
		if(onceBool==false){
		onceBool=true;
		Invoke("TwoPlayer",0.2f);
		}

		SpeedoState =0;
	}
	
	/// <summary>
	/// Accepts a name of at least three characters and cuts it to nine, so "Alexander123" becomes
	/// "Alexander", before saving it and moving to the choice step. A shorter name leaves every
	/// flag as it was.
	/// </summary>
	public virtual void  OneNameNext (){
		//for player name
		if(Global.name1.Length>2){
		if(Global.name1.Length > 9) Global.name1 = Global.name1.Substring(0, 9);
		
		PlayerPrefs.SetString("p1n", Global.name1);
		//now choose calss for player
		c1 = true;
		nam1 = false;
		}
	}
	
	/// <summary>
	/// Each pick method stores its own index from 0 to 9 in Global.p1, ends the choice step and
	/// swaps the player selection object for the opponent one; only the index differs between them.
	/// </summary>
	public virtual void  AusPlayer (){
		Global.p1 = 0;
		
		//nloding
		nam2 = true;
		c1 = false;
		slectionPlayr.SetActive(false);
		slectionOpponent.SetActive(true);
	}
	
	public virtual void  EngPlayer (){
		Global.p1 = 4;
		
		//nloding
		nam2 = true;
		c1 = false;
		slectionPlayr.SetActive(false);
		slectionOpponent.SetActive(true);
	}
	
	public virtual void  ChaiPlayer (){
		Global.p1 = 3;
		
		//nloding
		nam2 = true;
		c1 = false;
		slectionPlayr.SetActive(false);
		slectionOpponent.SetActive(true);
	}
	
	public virtual void  SEoPlayer (){
		Global.p1 = 7;
		
		//nloding
		nam2 = true;
		c1 = false;
		slectionPlayr.SetActive(false);
		slectionOpponent.SetActive(true);
	}
	
	public virtual void  WALPlayer (){
		Global.p1 = 9;
		
		//nloding
		nam2 = true;
		c1 = false;
		slectionPlayr.SetActive(false);
		slectionOpponent.SetActive(true);
	}
	
	public virtual void  BELPlayer (){
		Global.p1 = 1;
		
		//nloding
		nam2 = true;
		c1 = false;
		slectionPlayr.SetActive(false);
		slectionOpponent.SetActive(true);
	}
	
	public virtual void  THiPlayer (){
		Global.p1 = 8;
		
		//nloding
		nam2 = true;
		c1 = false;
		slectionPlayr.SetActive(false);
		slectionOpponent.SetActive(true);
	}
	
	public virtual void  IrePlayer (){
		Global.p1 = 6;
		
		//nloding
		nam2 = true;
		c1 = false;
		slectionPlayr.SetActive(false);
		slectionOpponent.SetActive(true);
	}
	
	public virtual void  gerPlayer (){
		Global.p1 = 5;
		
		//nloding
		nam2 = true;
		c1 = false;
		slectionPlayr.SetActive(false);
		slectionOpponent.SetActive(true);
	}
	
	public virtual void  BraPlayer (){
		Global.p1 = 2;
		
		//nloding
		nam2 = true;
		c1 = false;
		slectionPlayr.SetActive(false);
		slectionOpponent.SetActive(true);
	}
	
	
	/// <summary>
	/// Same length rule as OneNameNext, applied to the second name and saved under p2n, then opens
	/// the opponent's choice step.
	/// </summary>
	public virtual void  opponentNext (){
		//for player name
		if(Global.name2.Length>2){
			
		if(Global.name2.Length > 9) Global.name2 = Global.name2.Substring(0, 9);
		
		PlayerPrefs.SetString("p2n", Global.name2);
		c2 = true;
		nam2 = false;
		}
	}
	
	/// <summary>
	/// Stores the opponent index in Global.p2 and switches to the versus screen; the other Player2
	/// methods differ only in the index.
	/// </summary>
	public virtual void  AusPlayer2 (){
		Global.p2 = 0;
		
		//nloding
		vs = true;
		c2=false;
		slectionOpponentFlags.SetActive(false);
		versusFlags.SetActive(true);
	}
	
	public virtual void  EngPlayer2 (){
		Global.p2 = 4;
		//nloding
		vs = true;
		c2=false;
		slectionOpponentFlags.SetActive(false);
		versusFlags.SetActive(true);
	}
	
	public virtual void  ChaiPlayer2 (){
		Global.p2 = 3;
		//nloding
		vs = true;
		c2=false;
		slectionOpponentFlags.SetActive(false);
		versusFlags.SetActive(true);
	}
	
	public virtual void  SEoPlayer2 (){
		Global.p2 = 7;
		//nloding
		vs = true;
		c2=false;
		slectionOpponentFlags.SetActive(false);
		versusFlags.SetActive(true);
	}
	
	public virtual void  WALPlayer2 (){
		Global.p2 = 9;
		//nloding
		vs = true;
		c2=false;
		slectionOpponentFlags.SetActive(false);
		versusFlags.SetActive(true);
	}
	
	public virtual void  BELPlayer2 (){
		Global.p2 = 1;
		//nloding
		vs = true;
		c2=false;
		slectionOpponentFlags.SetActive(false);
		versusFlags.SetActive(true);
	}
	
	public virtual void  THiPlayer2 (){
		Global.p2 = 8;
		//nloding
		vs = true;
		c2=false;
		slectionOpponentFlags.SetActive(false);
		versusFlags.SetActive(true);
	}
	
	public virtual void  IrePlayer2 (){
		Global.p2 = 6;
		//nloding
		vs = true;
		c2=false;
		slectionOpponentFlags.SetActive(false);
		versusFlags.SetActive(true);
	}
	
	public virtual void  gerPlayer2 (){
		Global.p2 = 5;
		//nloding
		vs = true;
		c2=false;
		slectionOpponentFlags.SetActive(false);
		versusFlags.SetActive(true);
	}
	
	public virtual void  BraPlayer2 (){
		Global.p2 = 2;
		//nloding
		vs = true;
		c2=false;
		slectionOpponentFlags.SetActive(false);
		versusFlags.SetActive(true);
	}
	
	public virtual void  VersusNext (){
	Application.LoadLevel("Play");
	}
	
	//update functions
	public virtual void  Update (){
	
		// Escape clears the other states and raises isquit, so OnGUI shows the quit dialog; its No
		// button restores isplay.
		if(Input.GetKeyDown(KeyCode.Escape)){
			issplash=false;
			isplay = false;
			ishelp=false;
			isquit = true;
		}
	}
	
	
	public virtual void  OnGUI (){
		GUI.depth = 1;
		
		// Screen size is divided by the float reference size, so the scale stays fractional: a
		// 1920 by 1200 screen gives 1.5 on both axes, and every Rect below is multiplied by it.
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		
		GUI.matrix = Matrix4x4.TRS (new Vector3(0, 0, 0),Quaternion.identity ,new Vector3(rx , ry, 1));
		if(issplash){
			
		}else if(ishelp){
			if(GUI.Button(new Rect(1185,10,85,85),"",close)){
				
				if(PlayerPrefs.GetInt("sound")==0)
					GetComponent<AudioSource>().PlayOneShot(click_sound);
				isplay = true;
				ishelp=false;
				isquit = false;
				pinfo=false;
				
			}
		}else {
		
		//if play is false then process
		if(!isplay){
			// Centres the dialog on the reference canvas: a 600-wide texture starts at x = 640 -
			// 300 = 340.
			if(isquit){
				//draw the quit bg
				GUI.DrawTexture(new Rect(native_width/2-quit_bg.width/2,native_height/2-quit_bg.height/2, quit_bg.width,quit_bg.height),quit_bg);
				
				//check for yes button
				if (GUI.Button(new Rect(300,430, 262 ,66),"",yes)){
					//when clicked 
					Application.Quit();
				}
				
				//check for no button
				if (GUI.Button(new Rect(720,430, 262 ,66),"",no)){
					
					//when clicked
					
					
					if(PlayerPrefs.GetInt("sound")==0)
						GetComponent<AudioSource>().PlayOneShot(click_sound);
					isplay = true;
					ishelp=false;
					isquit = false;
					pinfo=false;
				}
			//for info player mess
			}else if (!pinfo){
			
			// The naming steps run only while pinfo is false, and each later step is reached only
			// when the earlier flags are clear; vs is drawn only with nam1, c1, nam2 and c2 all
			// false.
			if(nam1){
			// Assigned every frame, so the name stays "You" while nam1 is set, and its three
			// characters pass the length check in OneNameNext.
			Global.name1 = "You";
			}else if (!c1){
			
			
			if(nam2){
			// Likewise fixed to "OPPONENT" each frame while nam2 is set.
			Global.name2 = "OPPONENT";
			
			}else if (!c2){
			
				if(vs){
					
				// The left and right flags come from the chosen indices, and the names are
				// labelled beneath them.
				GUI.DrawTexture(new Rect(180,254, 420,292),flags[Global.p1]);
					
					
					
				GUI.DrawTexture(new Rect(680,254, 420,292),flags[Global.p2]);
					
					GUI.Label(new Rect(0,0,1280,800),"VS",labelStyle);
					GUI.Label(new Rect(180,550,420,100),Global.name1,labelStyle);
					GUI.Label(new Rect(680,550,420,100),Global.name2,labelStyle);
					
				}
				
			}
			
			}
			
			
		
		}
		
		}
		}
		
		
		
		//for loding
		if(loding){
		GUI.DrawTexture(new Rect(0,0,native_width,native_height),bg);
		GUI.DrawTexture(new Rect(0,0,native_width,native_height),dark);
		GUI.DrawTexture(new Rect (native_width/2-lod.width/2,native_height/2-lod.height/2, lod.width,lod.height),lod);
		}
	}
}
