/*
 * Runs a two-player game with ten reds and six colours worth 2 to 7 on one behaviour, moving its
 * own transform as the view. Start spawns the cue ball and colours and freezes every ball. While
 * mset holds, FixedUpdate lets a drag place the cue ball inside a half-disc, and the Done button
 * unfreezes the table and calls regen. Update turns the pocket and ball signals (pocket.pot,
 * pocket.naam, ball.next, ball.foul) into pending plus or minus points and the static on-ball
 * flags, and it drives aiming by orbiting this transform and `danda` around the cue ball. OnGUI
 * charges power while the hit button is held and, on release, starts action, which pushes `danda`.
 * Each pot or shot end calls regen, which settles points, passes or keeps the turn, and lays out
 * view and cue again.
 */
using UnityEngine;
using System.Collections;
using System;
[Serializable]
public class Controller : MonoBehaviour
{
	/// <summary>
	/// Instantiate names each copy after its prefab with "(Clone)" appended; the GameObject.Find
	/// calls for "yellow(Clone)" and the other colours depend on that naming.
	/// </summary>
	public GameObject ball_pre;
	public GameObject yellow_pre;
	public GameObject green_pre;
	public GameObject brown_pre;
	public GameObject blue_pre;
	public GameObject pink_pre;
	public GameObject black_pre;
	public GameObject dup;
	public GameObject laal;
	public GameObject tble;
	/// <summary>
	/// Reds are not spawned here; they are found by the exact names red1 to red10, and
	/// GameObject.Find returns null when no active object has that name, hence the null checks
	/// before each use.
	/// </summary>
	GameObject red1;
	GameObject red2;
	GameObject red3;
	GameObject red4;
	GameObject red5;
	GameObject red6;
	GameObject red7;
	GameObject red8;
	GameObject red9;
	GameObject red10;
	GameObject yellow;
	GameObject green;
	GameObject brown;
	GameObject blue;
	GameObject pink;
	GameObject black;
	/// <summary>
	/// Handles to the clones made in Start; Update replaces a colour with a fresh Instantiate when
	/// that colour must come back, and chupo replaces the cue ball.
	/// </summary>
	GameObject ball_main;
	GameObject ball_yellow;
	GameObject ball_green;
	GameObject ball_brown;
	GameObject ball_blue;
	GameObject ball_pink;
	GameObject ball_black;
	public GameObject danda;
	public GameObject top_cam;
	/// <summary>
	/// Camera forward caught at release; action scales its x and z by the power to push `danda`.
	/// </summary>
	public static Vector3 dir;
	Vector2 startPos;
	Vector2 endPos;
	Vector2 force;
	Vector3 fwd;
	Vector3 cam_pos;
	Vector3 cam_rot;
	RaycastHit hit;
	RaycastHit ray_hit;
	RaycastHit mid_hit;
	/// <summary>
	/// Largest distance the cue ball may sit from the fixed point (-20.3, -1.535591, 6.15) while it
	/// is being placed.
	/// </summary>
	public float radius = 4;
	float distance;
	float mangof;
	float variablef;
	float h_variablef;
	/// <summary>
	/// Takes 900, 800, 600 or 400. action lowers it one step per shot and stops at 400, the chalk
	/// button in OnGUI puts it back to 900, and its value picks which of l1 to l4 that button is
	/// drawn with.
	/// </summary>
	public static float clevel;
	int cbcount;
	public LineRenderer lr;
	public LineRenderer blr;
	bool khed;
	/// <summary>
	/// True while the hit button is not held. Charging clears it, which blocks touch aiming in
	/// Update, and the first Repaint after release sets it back and fires the shot.
	/// </summary>
	bool atom = true;
	bool shot;
	bool flik;
	bool daction;
	public static bool isGameOver;
	bool isGamePaused = false;
	bool btn = false;
	bool cue_point = false;
	bool fol = false;
	/// <summary>
	/// True while the cue ball is being placed: FixedUpdate moves it by touch, the other balls stay
	/// frozen, and regen only flips the turn instead of scoring.
	/// </summary>
	public static bool mset = true;
	/// <summary>
	/// On-ball flags. The HUD shows the first one set in the order red, any, yel to bla; potting
	/// the on colour moves the flag to the next colour, and potting black while bla is on ends the
	/// game.
	/// </summary>
	public static bool red;
	public static bool any;
	public static bool yel;
	public static bool gre;
	public static bool bro;
	public static bool blu;
	public static bool pin;
	public static bool bla;
	/// <summary>
	/// Read together with any to accept a colour after a red and to size penalties; regen clears
	/// all six after each scored shot.
	/// </summary>
	public static bool tyel;
	public static bool tgre;
	public static bool tbro;
	public static bool tblu;
	public static bool tpin;
	public static bool tbla;
	public static bool splash = true;
	bool lleft = true;
	bool rrite = true;
	bool wari_change;
	bool tcam;
	bool mycam;
	bool camo;
	/// <summary>
	/// Design resolution. OnGUI scales every rect by screen size over these, so a 1920x1200 screen
	/// gives rx = ry = 1.5 and a button laid out at x 580 appears at 870.
	/// </summary>
	float native_width = 1280;
	float native_height = 800;
	float mango;
	public static float variable;
	float stime;
	float svalue;
	float hp;
	float hph;
	float amb;
	/// <summary>
	/// Seconds left on the foul banner; it counts down only on Repaint events and goes back to 5
	/// once it drops below 1.
	/// </summary>
	float rem_time = 5;
	float Radius = 2;
	float Dist;
	/// <summary>
	/// Turn banner countdown; OnGUI resets it to 3 whenever the cue is not ready, so each new turn
	/// shows the banner again.
	/// </summary>
	float tt = 3;
	/// <summary>
	/// Even while power rises and odd while it falls; OnGUI adds one at each end of the 0 to 5
	/// sweep, and release sets it back to 0.
	/// </summary>
	int inc_dec;
	int nor;
	/// <summary>
	/// Penalty pending for the current shot; regen subtracts it from the player on, clears it and
	/// passes the turn.
	/// </summary>
	public static int minus = 0;
	/// <summary>
	/// Points pending for the current pot; regen adds them only when no penalty is pending and
	/// drops them when one is.
	/// </summary>
	int plus = 0;
	int camscene;
	int score1 = 0;
	int score2 = 0;
	public GUIStyle hit_btn;
	public GUIStyle point;
	public GUIStyle labelStyle;
	public GUIStyle cStyle;
	public GUIStyle camu_t;
	public GUIStyle camu_3d;
	public GUIStyle done;
	public GUIStyle pause;
	public GUIStyle yes;
	public GUIStyle no;
	public Texture pb_bg;
	public Texture pb;
	public Texture dark;
	public Texture dot;
	public Texture nany;
	public Texture nred;
	public Texture nyellow;
	public Texture ngreen;
	public Texture nbrown;
	public Texture nblue;
	public Texture npink;
	public Texture nblack;
	public Texture patti;
	public Texture gpatti;
	public Texture teer;
	public Texture[] flags = new Texture[10];
	public Texture kpp;
	public Texture gameover;
	public Texture gamepaused;
	public Texture fool;
	public GUIStyle l1;
	public GUIStyle l2;
	public GUIStyle l3;
	public GUIStyle l4;
	public GUIStyle pont;
	public GUIStyle mainmenu;
	public GUIStyle resume;
	public GUIStyle restart;
	public PhysicMaterial metal;
	public AudioClip chalk;
	public AudioClip hit_sound;


	public Texture EyeTexutre;
	public Texture iyeTexutre;


	public GameObject TimmeerGame;
	/// <summary>
	/// Limits the game-over message to the AdsManager object to one send, not one per OnGUI call;
	/// Start clears it.
	/// </summary>
	public bool WinOnce=false;


	/// <summary>
	/// Resets all match state, including the static fields, which outlive a scene reload, and
	/// Time.timeScale, which stays 0 after a reload made from the pause screen. It then spawns the
	/// cue ball and colours, hides `danda`, shows top_cam and freezes every ball it finds so the
	/// table stays still during placement. The lookups must come after the Instantiate calls,
	/// because the "(Clone)" names only exist once the clones do.
	/// </summary>
	public void Start()
	{
		WinOnce=false;

		Time.timeScale = 1;
		splash = true;
		// Pose that regen restores first, before it places the view for each shot.
		cam_pos = transform.position;
		cam_rot = transform.eulerAngles;
		mset = true;
		clevel = 900;
		variable = 0;
		isGameOver = false;
		isGamePaused = false;
		atom = true;
		btn = false;
		Global.mnum = false;
		score1 = 0;
		score2 = 0;
		minus = 0;
		plus = 0;
		Global.player1 = true;
		lleft = true;
		rrite = true;
		red = true;
		any = false;
		yel = false;
		gre = false;
		bro = false;
		blu = false;
		pin = false;
		bla = false;
		tyel = false;
		tgre = false;
		tbro = false;
		tblu = false;
		tpin = false;
		tbla = false;
		ball_main = Instantiate(ball_pre);
		ball_yellow = Instantiate(yellow_pre);
		ball_green = Instantiate(green_pre);
		ball_brown = Instantiate(brown_pre);
		ball_blue = Instantiate(blue_pre);
		ball_pink = Instantiate(pink_pre);
		ball_black = Instantiate(black_pre);
		danda.SetActive(false);
		top_cam.SetActive(true);
		// Set here and again in regen; the spin picker in OnGUI changes it for a single shot.
		metal.bounciness = 0.5f;
		red1 = GameObject.Find("red1");
		red2 = GameObject.Find("red2");
		red3 = GameObject.Find("red3");
		red4 = GameObject.Find("red4");
		red5 = GameObject.Find("red5");
		red6 = GameObject.Find("red6");
		red7 = GameObject.Find("red7");
		red8 = GameObject.Find("red8");
		red9 = GameObject.Find("red9");
		red10 = GameObject.Find("red10");
		yellow = GameObject.Find("yellow(Clone)");
		green = GameObject.Find("green(Clone)");
		brown = GameObject.Find("brown(Clone)");
		blue = GameObject.Find("blue(Clone)");
		pink = GameObject.Find("pink(Clone)");
		black = GameObject.Find("black(Clone)");


		// FreezeAll blocks every position and rotation change; the Done button in OnGUI sets each
		// ball back to None.
		if (red1 != null) {	
			red1.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;}


		if (red2 != null) {
			red2.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;}


		if (red3 != null) {
			red3.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;}


		if (red4 != null) {
			red4.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;}


		if (red5 != null) {
			red5.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;}


		if (red6 != null) {
			red6.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;}


		if (red7 != null) {
			red7.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;}


		if (red8 != null) {
			red8.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;}


		if (red9 != null) {
			red9.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;}


		if (red10 != null) {
			red10.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;}


		if (yellow != null) {
			yellow.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;}


		if (green != null) {
			green.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;}


		if (brown != null) {
			brown.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;}


		if (blue != null) {
			blue.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;}


		if (pink != null) {
			pink.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;}


		if (black != null) {
			black.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;}

	}
	/// <summary>
	/// On each physics step, every moving touch nudges the cue ball 0.08 along x and along z, by
	/// the sign of its drag alone. The ball is then held to x at most -20.3 and within radius of
	/// the centre, which leaves a half-disc on the side of smaller x. Placement speed follows the
	/// physics rate, not the drag length.
	/// </summary>
	public void FixedUpdate()
	{

		if(mset)
		{

			foreach (Touch touch in Input.touches) 
			{	
				if(touch.phase==TouchPhase.Moved)
				{
					if(touch.deltaPosition.x>0 )
					{
						var v = ball_main.transform.position;
						v.x = ball_main.transform.position.x + 0.08f;
						ball_main.transform.position = v;
					}

					else if(touch.deltaPosition.x<0)
					{	

						var v = ball_main.transform.position;
						v.x = ball_main.transform.position.x - 0.08f;
						ball_main.transform.position = v;
					}

					if(touch.deltaPosition.y>0 )
					{
						var v = ball_main.transform.position;
						v.z = ball_main.transform.position.z + 0.08f;
						ball_main.transform.position = v;
					}

					else if(touch.deltaPosition.y<0 )
					{
						var v = ball_main.transform.position;
						v.z = ball_main.transform.position.z - 0.08f;
						ball_main.transform.position = v;
					}

					distance = Vector3.Distance(ball_main.transform.position, new Vector3(-20.3f, -1.535591f, 6.15f));
					if(ball_main.transform.position.x > -20.3f)
					{
						var v = ball_main.transform.position;
						v.x = -20.3f;
						ball_main.transform.position = v;
					}

					// Pulls the ball straight back onto the circle: with radius 4 and distance 5,
					// delta becomes the unit vector toward the centre times 1, leaving the ball
					// exactly 4 away.
					if(distance >radius)
					{
						Vector3 delta = new Vector3(-20.3f, -1.535591f, 6.15f) - ball_main.transform.position;
						delta = delta.normalized;
						delta *= (distance - radius);
						ball_main.transform.position += delta;
					}
				}
			}
		}
	}

	/// <summary>
	/// Started when the cue ball is potted. After two seconds it spawns a new cue ball, turns
	/// placement back on, refreezes every ball it still finds and calls regen, which with mset true
	/// only flips the turn. If nothing else calls regen in between, a player1 cue-ball pot with
	/// minus 4 goes like this: regen here hands the turn to player2, Done hands it back to player1,
	/// and the regen that Done calls takes 4 from score1 and passes the turn to player2.
	/// </summary>
	public IEnumerator chupo()
	{
		yield return new WaitForSeconds(2);
		ball_main = Instantiate(ball_pre);
		mset = true;
		red1 = GameObject.Find("red1");
		red2 = GameObject.Find("red2");
		red3 = GameObject.Find("red3");
		red4 = GameObject.Find("red4");
		red5 = GameObject.Find("red5");
		red6 = GameObject.Find("red6");
		red7 = GameObject.Find("red7");
		red8 = GameObject.Find("red8");
		red9 = GameObject.Find("red9");
		red10 = GameObject.Find("red10");
		yellow = GameObject.Find("yellow(Clone)");
		green = GameObject.Find("green(Clone)");
		brown = GameObject.Find("brown(Clone)");
		blue = GameObject.Find("blue(Clone)");
		pink = GameObject.Find("pink(Clone)");
		black = GameObject.Find("black(Clone)");
		if (red1 != null) {	
			red1.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;}


		if (red2 != null) {
			red2.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;}


		if (red3 != null) {
			red3.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;}


		if (red4 != null) {
			red4.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;}


		if (red5 != null) {
			red5.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;}


		if (red6 != null) {
			red6.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;}


		if (red7 != null) {
			red7.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;}


		if (red8 != null) {
			red8.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;}


		if (red9 != null) {
			red9.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;}


		if (red10 != null) {
			red10.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;}


		if (yellow != null) {
			yellow.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;}


		if (green != null) {
			green.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;}


		if (brown != null) {
			brown.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;}


		if (blue != null) {
			blue.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;}


		if (pink != null) {
			pink.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;}


		if (black != null) {
			black.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;}
		regen();
	}

	private void cbb()
	{
	}

	/// <summary>
	/// Compares pocket.naam with each ball name in turn. The colour and red branches need both
	/// pocket.pot and ball.next, while the cue ball branch needs only pocket.pot. Each branch
	/// clears the flags it used and calls regen, directly or through chupo, so a pot is scored
	/// once.
	/// </summary>
	public void Update()
	{
		if (pocket.pot && pocket.naam == "manna(Clone)")
		{
			pocket.pot=false;
			cbcount++;
			if(cbcount%3==0) cbb();
			// Raises the foul banner drawn in OnGUI.
			fol = true;
			// Potting the cue ball costs 4 when red, yellow, green or brown is on or nominated. It
			// costs 5 for blue, 6 for pink and 7 for black, so pink on gives minus 6. A higher
			// penalty already set by the shot stays.
			if (minus<4 && (red || yel ||gre||bro||any&&(tyel||tgre||tbro))) minus = 4;
			else if (minus<5 && (blu||any&&tblu)) minus = 5;
			else if (minus<6 && (pin||any&&tpin)) minus = 6;
			else if (bla||any&&tbla) minus = 7;
			else if (minus<4) minus = 4;
			// The new cue ball comes from chupo; minus stays pending until the regen that follows
			// placement.
			StartCoroutine(chupo());
		}

		if (pocket.pot && pocket.naam == "yellow(Clone)"&&ball.next)
		{
			cbcount++;
			if(cbcount%3==0) cbb();
			// Yellow was on: it scores 2, green becomes on, and yellow is not respawned.
			if (yel)
			{ yel = false;
				gre = true;
				plus = 2;
			}
			else
			{
				// Yellow taken after a red with tyel set: it scores 2, red is on again, and yellow
				// is respawned.
				if (any&&tyel)
				{
					any = false;
					tyel = false;
					red = true; 
					plus = 2;
					ball_yellow = Instantiate(yellow_pre);
				}
				else
				{

					// Any other yellow pot gives a penalty of 4, raised to 5, 6 or 7 by a blue,
					// pink or black t flag together with any, and yellow is respawned.
					if (any&&tblu) minus = 5;
					else if (any&&tpin) minus = 6;
					else if (any&&tpin) minus = 6;
					else if (any&&tbla) minus = 7;
					else minus = 4;
					ball_yellow = Instantiate(yellow_pre);
				}
			}

			ball.next = false;
			pocket.pot = false;
			regen();
		}

		// Same three outcomes as yellow, with value 3: green on leads to brown, a matching tgre
		// with any returns to red, and otherwise a penalty of at least 4 and a respawn.
		if (pocket.pot && pocket.naam == "green(Clone)"&&ball.next)
		{
			cbcount++;
			if(cbcount%3==0) cbb();
			if (gre)
			{ 
				gre = false;
				bro = true;
				plus = 3;
			}
			else
			{
				if (any&&tgre)
				{
					any = false;
					tgre =false;
					red = true; 
					plus = 3;
					ball_green = Instantiate(green_pre);
				}
				else
				{

					if (any&&tblu) minus = 5;
					else if (any&&tpin) minus = 6;
					else if (any&&tbla) minus = 7;
					else minus = 4;
					ball_green = Instantiate(green_pre);
				}
			}
			ball.next = false;
			pocket.pot = false;
			regen();
		}

		// Brown follows the yellow pattern with value 4 and hands on to blue.
		if (pocket.pot && pocket.naam == "brown(Clone)"&&ball.next)
		{
			cbcount++;
			if(cbcount%3==0) cbb();
			if (bro)
			{
				bro = false;
				blu = true;
				plus = 4;
			}
			else
			{
				if (any&&tbro)
				{
					any = false;
					tbro = false;
					red = true; 
					plus = 4;
					ball_brown = Instantiate(brown_pre);
				}
				else
				{

					if (any&&tblu) minus = 5;
					else if (any&&tpin) minus = 6;
					else if (any&&tbla) minus = 7;
					else minus = 4;
					ball_brown = Instantiate(brown_pre);
				}
			}
			ball.next = false;
			pocket.pot = false;
			regen();
		}

		// Blue follows the same pattern with value 5, so its smallest penalty here is 5 rather
		// than 4.
		if (pocket.pot && pocket.naam == "blue(Clone)"&&ball.next)
		{
			cbcount++;
			if(cbcount%3==0) cbb();
			if (blu) 
			{ blu = false;
				pin = true;
				plus = 5;
			}
			else
			{
				if (any&&tblu)
				{
					any = false;
					tblu = false;
					red = true; 
					plus = 5;
					ball_blue = Instantiate(blue_pre);
				}
				else
				{

					if (any&&tpin) minus = 6;
					else if (any&&tbla) minus = 7;
					else minus = 5;
					ball_blue = Instantiate(blue_pre);
				}
			}
			ball.next = false;
			pocket.pot = false;
			regen();
		}

		// Pink scores 6 and hands on to black; its smallest penalty is 6.
		if (pocket.pot && pocket.naam == "pink(Clone)"&&ball.next)
		{
			cbcount++;
			if(cbcount%3==0) cbb();
			if (pin)
			{ pin = false;
				bla = true;
				plus = 6;
			}
			else
			{
				if (any&&tpin)
				{
					any = false;
					tpin = false;
					red = true; 
					plus = 6;
					ball_pink = Instantiate(pink_pre);
				}
				else
				{

					if (any&&tbla) minus = 7;
					else minus = 6;
					ball_pink = Instantiate(pink_pre);
				}
			}
			ball.next = false;
			pocket.pot = false;
			regen();
		}

		if (pocket.pot && pocket.naam == "black(Clone)"&&ball.next)
		{
			cbcount++;
			if(cbcount%3==0) cbb();
			// Black while bla is on scores 7 and sets isGameOver, which OnGUI turns into the
			// result screen; the regen call below still adds the 7 before that screen is drawn.
			if (bla)
			{ bla = false;
				plus = 7;
				isGameOver = true;
			}

			else
			{
				if (any&&tbla)
				{
					any = false;
					tbla = false;
					red = true; 
					plus = 7;
					ball_black = Instantiate(black_pre);
				}
				else
				{
					minus = 7;
					ball_black = Instantiate(black_pre);
				}
			}
			ball.next = false;
			pocket.pot = false;
			regen();
		}
		// Reds are not respawned here. With any set, a red is priced by the t flags as a penalty
		// and red becomes on again.
		if (pocket.pot && pocket.naam == "red1" && ball.next)
		{
			cbcount++;
			if(cbcount%3==0) cbb();
			ball.next = false;
			pocket.pot = false;
			if (any)
			{
				if (tyel || tgre || tbro) { minus = 4; }
				else if (tblu) minus = 5;
				else if (tpin) minus = 6;
				else if (tbla) minus = 7;
				red = true;
				any = false;
				yel = false;
				gre = false;
				bro = false;
				blu = false;
				pin = false;
				bla = false;
				regen();
			}

			else if (red)
			{
				// regen runs before any is set because regen turns a set any back into red;
				// setting it afterwards keeps a colour allowed for the next shot.
				plus = 1;
				regen();
				red = false;
				any = true;
				yel = false;
				gre = false;
				bro = false;
				blu = false;
				pin = false;
				bla = false;
			}

			else
				regen();
		}

		// red2 to red10 repeat red1's branch line for line, so a change to the red rules has to be
		// made in all ten.
		if (pocket.pot && pocket.naam == "red2" && ball.next)
		{
			cbcount++;
			if(cbcount%3==0) cbb();
			ball.next = false;
			pocket.pot = false;
			if (any)
			{
				if (tyel || tgre || tbro) { minus = 4; }
				else if (tblu) minus = 5;
				else if (tpin) minus = 6;
				else if (tbla) minus = 7;
				red = true;
				any = false;
				yel = false;
				gre = false;
				bro = false;
				blu = false;
				pin = false;
				bla = false;

				regen();
			}
			else if (red)
			{
				plus = 1;
				regen();
				red = false;
				any = true;
				yel = false;
				gre = false;
				bro = false;
				blu = false;
				pin = false;
				bla = false;
			}
			else
				regen();
		}

		if (pocket.pot && pocket.naam == "red3" && ball.next)
		{
			cbcount++;
			if(cbcount%3==0) cbb();
			ball.next = false;
			pocket.pot = false;
			if (any)
			{
				if (tyel || tgre || tbro) { minus = 4; }
				else if (tblu) minus = 5;
				else if (tpin) minus = 6;
				else if (tbla) minus = 7;
				red = true;
				any = false;
				yel = false;
				gre = false;
				bro = false;
				blu = false;
				pin = false;
				bla = false;

				regen();
			}

			else if (red)
			{
				plus = 1;
				regen();
				red = false;
				any = true;
				yel = false;
				gre = false;
				bro = false;
				blu = false;
				pin = false;
				bla = false;
			}
			else
				regen();
		}

		if (pocket.pot && pocket.naam == "red4" && ball.next)
		{
			cbcount++;
			if(cbcount%3==0) cbb();
			ball.next = false;
			pocket.pot = false;
			if (any)
			{
				if (tyel || tgre || tbro) { minus = 4; }
				else if (tblu) minus = 5;
				else if (tpin) minus = 6;
				else if (tbla) minus = 7;
				red = true;
				any = false;
				yel = false;
				gre = false;
				bro = false;
				blu = false;
				pin = false;
				bla = false;

				regen();
			}

			else if (red)
			{
				plus = 1;
				regen();
				red = false;
				any = true;
				yel = false;
				gre = false;
				bro = false;
				blu = false;
				pin = false;
				bla = false;
			}
			else
				regen();
		}

		if (pocket.pot && pocket.naam == "red5" && ball.next)
		{
			cbcount++;
			if(cbcount%3==0) cbb();
			ball.next = false;
			pocket.pot = false;
			if (any)
			{
				if (tyel || tgre || tbro) { minus = 4; }
				else if (tblu) minus = 5;
				else if (tpin) minus = 6;
				else if (tbla) minus = 7;
				red = true;
				any = false;
				yel = false;
				gre = false;
				bro = false;
				blu = false;
				pin = false;
				bla = false;

				regen();
			}

			else if (red)
			{
				plus = 1;
				regen();
				red = false;
				any = true;
				yel = false;
				gre = false;
				bro = false;
				blu = false;
				pin = false;
				bla = false;
			}
			else
				regen();
		}

		if (pocket.pot && pocket.naam == "red6" && ball.next)
		{
			cbcount++;
			if(cbcount%3==0) cbb();
			ball.next = false;
			pocket.pot = false;
			if (any)
			{
				if (tyel || tgre || tbro) { minus = 4; }
				else if (tblu) minus = 5;
				else if (tpin) minus = 6;
				else if (tbla) minus = 7;
				red = true;
				any = false;
				yel = false;
				gre = false;
				bro = false;
				blu = false;
				pin = false;
				bla = false;

				regen();
			}

			else if (red)
			{
				plus = 1;
				regen();
				red = false;
				any = true;
				yel = false;
				gre = false;
				bro = false;
				blu = false;
				pin = false;
				bla = false;
			}
			else
				regen();
		}

		if (pocket.pot && pocket.naam == "red7" && ball.next)
		{
			cbcount++;
			if(cbcount%3==0) cbb();
			ball.next = false;
			pocket.pot = false;
			if (any)
			{
				if (tyel || tgre || tbro) { minus = 4; }
				else if (tblu) minus = 5;
				else if (tpin) minus = 6;
				else if (tbla) minus = 7;
				red = true;
				any = false;
				yel = false;
				gre = false;
				bro = false;
				blu = false;
				pin = false;
				bla = false;

				regen();
			}

			else if (red)
			{
				plus = 1;
				regen();
				red = false;
				any = true;
				yel = false;
				gre = false;
				bro = false;
				blu = false;
				pin = false;
				bla = false;
			}
			else
				regen();
		}

		if (pocket.pot && pocket.naam == "red8" && ball.next)
		{
			cbcount++;
			if(cbcount%3==0) cbb();
			ball.next = false;
			pocket.pot = false;
			if (any)
			{
				if (tyel || tgre || tbro) { minus = 4; }
				else if (tblu) minus = 5;
				else if (tpin) minus = 6;
				else if (tbla) minus = 7;
				red = true;
				any = false;
				yel = false;
				gre = false;
				bro = false;
				blu = false;
				pin = false;
				bla = false;

				regen();
			}

			else if (red)
			{
				plus = 1;
				regen();
				red = false;
				any = true;
				yel = false;
				gre = false;
				bro = false;
				blu = false;
				pin = false;
				bla = false;
			}
			else
				regen();
		}

		if (pocket.pot && pocket.naam == "red9" && ball.next)
		{
			cbcount++;
			if(cbcount%3==0) cbb();
			ball.next = false;
			pocket.pot = false;
			if (any)
			{
				if (tyel || tgre || tbro) { minus = 4; }
				else if (tblu) minus = 5;
				else if (tpin) minus = 6;
				else if (tbla) minus = 7;
				red = true;
				any = false;
				yel = false;
				gre = false;
				bro = false;
				blu = false;
				pin = false;
				bla = false;

				regen();
			}

			else if (red)
			{
				plus = 1;
				regen();
				red = false;
				any = true;
				yel = false;
				gre = false;
				bro = false;
				blu = false;
				pin = false;
				bla = false;
			}
			else
				regen();
		}

		if (pocket.pot && pocket.naam == "red10" && ball.next)
		{
			cbcount++;
			if(cbcount%3==0) cbb();
			ball.next = false;
			pocket.pot = false;
			if (any)
			{
				if (tyel || tgre || tbro) { minus = 4; }
				else if (tblu) minus = 5;
				else if (tpin) minus = 6;
				else if (tbla) minus = 7;
				red = true;
				any = false;
				yel = false;
				gre = false;
				bro = false;
				blu = false;
				pin = false;
				bla = false;

				regen();
			}

			else if (red)
			{
				plus = 1;
				regen();
				red = false;
				any = true;
				yel = false;
				gre = false;
				bro = false;
				blu = false;
				pin = false;
				bla = false;
			}

			else
				regen();
		}

		// A ball.next that no pot branch used still ends the shot; the pot branches clear it
		// first, so the same signal does not reach regen twice.
		if (ball.next) { 
			ball.next=false;regen ();}

		// Fouls reported by ball and pocket only set fol here, which shows the banner.
		if (ball.foul) {
			ball.foul=false;fol = true;
		}

		if (pocket.fal) {
			pocket.fal = false;
			fol = true;
		}

		// Height limits for the vertical drag below: at y 10 or above upward moves stop, and at y
		// 1 or below downward moves stop.
		if(transform.position.y >= 10){
			rrite = false;
		}
		else{
			rrite = true;
		}
		if(transform.position.y <= 1){
			lleft = false;
		}
		else{
			lleft = true;
		}
		// Drag aiming runs only while the cue is ready (btn), the spin picker is closed, power is
		// not being charged (atom) and no play-again dialog is open.
		if(Input.touchCount > 0 && btn && !cue_point && atom && !wari_change)
		{
			Touch touch = Input.GetTouch(0);
			TouchPhase phase = Input.GetTouch(0).phase;
			if (phase == TouchPhase.Began) {
				startPos = touch.position;
			}
			else if (phase == TouchPhase.Moved) {
				endPos = touch.position;
				force = endPos-startPos;
				if(!mset){
					if(mycam)
					{
						// amb grows while the finger moves, and Lerp clamps it, so the turn per
						// frame ramps from 0 up to the full drag over the first second;
						// TouchPhase.Ended resets it. The view and `danda` turn by the same angle
						// around the cue ball, which keeps them lined up.
						amb += Time.deltaTime;
						transform.RotateAround(ball_main.transform.position,Vector3.up,Mathf.Lerp(0,touch.deltaPosition.y + touch.deltaPosition.x,amb));
						danda.transform.RotateAround(ball_main.transform.position,Vector3.up,Mathf.Lerp(0,touch.deltaPosition.y + touch.deltaPosition.x,amb));
					}
					else{
						// A vertical drag beyond 3 pixels raises or lowers the view by 0.2 per
						// frame. The horizontal turn uses the whole drag since the touch began, so
						// force.x 100 with amb 0.25 turns Lerp(0, 5, 0.25) = 1.25 degrees this
						// frame.
						if(touch.deltaPosition.y > 3 && rrite){

							var v = transform.position;
							v.y = transform.position.y + 0.2f;
							transform.position = v;
						}
						else if(touch.deltaPosition.y < -3 && lleft){
							var v = transform.position;
							v.y = transform.position.y - 0.2f;
							transform.position = v;
						}
						amb += Time.deltaTime;
						transform.RotateAround(ball_main.transform.position,Vector3.up,Mathf.Lerp(0,force.x/20,amb));
						danda.transform.RotateAround(ball_main.transform.position,Vector3.up,Mathf.Lerp(0,force.x/20,amb));
					}
				}

			}

			else if (phase == TouchPhase.Ended)
			{
				amb =0;
			}

		}
		// fwd.y is never assigned and stays 0, so the guide is cast flat along the camera's
		// heading.
		fwd.x = Camera.main.transform.TransformDirection(Vector3.forward).x;
		fwd.z = Camera.main.transform.TransformDirection(Vector3.forward).z;
		// The guide is drawn when top_cam is off, or when both tcam and mycam hold. During a shot
		// khed hides it by setting the vertex count to 0, and regen sets it back to 2.
		if(!top_cam.active || tcam && mycam){

			if(!khed)
			{	

				if (Physics.Raycast(ball_main.transform.position,  fwd, out mid_hit)) {
					lr.SetPosition(0, ball_main.transform.position);
					lr.SetPosition(1, mid_hit.point);
				}
			}
			else{
				lr.SetVertexCount(0);
			}
		}


	}

	/// <summary>
	/// Picks one of two fixed overhead poses by the current yaw. A yaw of 0 to 90 or 270 to 360
	/// moves to z 32 and turns to yaw 180; any other yaw moves to z -20 and turns to yaw 0. The
	/// move takes 3 seconds and the turn 1 second, and regen stops both with iTween.Stop.
	/// </summary>
	void cammove(){
		var v = transform.eulerAngles;
		if((v.y >=0 && v.y <90) || (v.y >=270 && v.y <360))
		{
			iTween.MoveTo(gameObject,new Vector3(-6.5f,45,32),3f);
			iTween.RotateTo(gameObject, new Vector3(60, 180, 0), 1.0f);
		}

		else
		{
			iTween.MoveTo(gameObject,new Vector3(-6.5f,45,-20),3f);
			iTween.RotateTo(gameObject, new Vector3(60, 0, 0), 1.0f);
		}
	}
	/// <summary>
	/// Plays the stroke: a backward push on `danda` scaled by power, a 0.4 second wait, then a
	/// forward push 2.5 times as strong. With variable 2 the forces are dir times -800 and then dir
	/// times 2000 on x and z. Setting khed first hides the guide, and clearing btn hides the cue
	/// controls until regen.
	/// </summary>
	IEnumerator action()
	{
		khed = true;
		dir = Camera.main.transform.forward;
		if (!mycam)
		{
			cammove ();
			camo = true;
		}
		else top_cam.SetActive (true);
		danda.GetComponent<Rigidbody>().AddForce(dir.x * -400*variable,0,dir.z *-400 * variable);
		yield return new WaitForSeconds(0.4f);
		danda.GetComponent<Rigidbody>().AddForce(dir.x *1000*variable,0,dir.z * 1000*variable);
		tcam = false;
		btn = false;


		// Each shot lowers clevel one step, from 900 to 800 to 600 to 400, and it stays at 400.
		if(clevel == 900)clevel = 800;
		else if(clevel == 800)clevel = 600;
		else if(clevel == 600)clevel = 400;
	}
	/// <summary>
	/// Ends a shot or a placement. It stops iTween moves so they cannot pull the view after the
	/// reset and restores the pose from Start. It then either flips the turn (placement) or scores
	/// the shot, updates the on-ball flags and lays out the view and cue for the next shot.
	/// </summary>
	void regen()
	{

		iTween.Stop ();
		transform.position = cam_pos;
		transform.eulerAngles = cam_rot;
		camo = false;
		khed = false;
		if (mset)
			top_cam.SetActive (true);
		if (!mset) {

			// This is the scoring rule for the finished shot. With nothing pending, the turn
			// passes. With points only, they go to the player on, who keeps the turn. With a
			// penalty, it is taken from the player on, who loses the turn, and a penalty takes
			// precedence over plus, which is dropped. For example, score1 10 with minus 4 and player1 on gives
			// score1 6 and player2 on.
			if (minus == 0 && plus==0) {
				if (Global.player1)
					Global.player1 = false;
				else
					Global.player1 = true;
			} else if (minus == 0) {
				if (Global.player1)
					score1 += plus;
				else
					score2 += plus;
				plus = 0;
			} else {
				if (Global.player1)
					score1 -= minus;
				else
					score2 -= minus;
				minus = 0;
				plus = 0;
				if (Global.player1)
					Global.player1 = false;
				else
					Global.player1 = true;
				// In mode 1 a penalty also opens the play-again dialog in OnGUI, which blocks
				// aiming until it is answered.
				if (Global.mode == 1)
					wari_change = true;
			}


			tyel = false;
			tgre = false;
			tbro = false;
			tblu = false;
			tpin = false;
			tbla = false;
			metal.bounciness = 0.5f;
			// A red pot sets any only after its regen call, so any lasts exactly one shot before
			// this line turns it back into red.
			if (any) {
				any = false;
				red = true;
			}

			// Once laal has no children left and red is on, the colour sequence starts with
			// yellow.
			if (laal.transform.childCount == 0 && red && !any) {
				red = false;
				yel = true;
			}

			lr.SetVertexCount (2);
			// Places the view 12 units behind the cue ball along x, at pitch 20 and yaw 90, so it
			// faces +x over the ball.
			var v = transform.eulerAngles;
			v.x = 20;
			transform.eulerAngles = v;

			var v1 = transform.eulerAngles;
			v1.y = 90;
			transform.eulerAngles = v1;

			var v2 = transform.eulerAngles;
			v2.z = 0;
			transform.eulerAngles = v2;


			var v3 = transform.position;
			v3.x = ball_main.transform.position.x - 12;
			transform.position = v3;


			var v4 = transform.position;
			v4.z = ball_main.transform.position.z;
			transform.position = v4;


			// `danda` gets yaw 270, the same x offset and z as the view, and a fixed height of
			// -0.8254167.
			var v5 = danda.transform.eulerAngles;
			v5.x = 357;
			danda.transform.eulerAngles = v5;

			var v6 = danda.transform.eulerAngles;
			v6.y = 270;
			danda.transform.eulerAngles = v6;

			var v7 = danda.transform.eulerAngles;
			v7.z = 0;
			danda.transform.eulerAngles = v7;

			var v8 = danda.transform.position;
			v8.x = ball_main.transform.position.x - 12;
			danda.transform.position = v8;


			var v9 = danda.transform.position;
			v9.y = -0.8254167f;
			danda.transform.position = v9;


			var v10 = danda.transform.position;
			v10.z = ball_main.transform.position.z;
			danda.transform.position = v10;


			// In mycam mode top_cam stays on and tcam lets Update draw the guide; otherwise
			// top_cam is switched off.
			if (!mycam)
				top_cam.SetActive (false);
			else
				tcam = true;
			// Setting btn shows the cue controls and allows drag aiming again.
			danda.SetActive (true);
			btn = true;
		} 
		else {

			// This placement path is taken from chupo: it flips only the turn and settles no
			// points.
			if (Global.player1)
				Global.player1 = false;
			else
				Global.player1 = true;
		}
	}
	/// <summary>
	/// Draws one of three screens (game over, paused, or play), laid out in 1280x800 units and
	/// scaled by GUI.matrix. Power charging, the turn banner and the foul banner advance with
	/// Time.deltaTime in these GUI calls, not in Update.
	/// </summary>
	public void OnGUI()
	{

		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;

		GUI.matrix = Matrix4x4.TRS (new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1)); 

		if(isGameOver)
		{	
			if(!WinOnce)
			{
				WinOnce = true;
				GameObject.Find("AdsManager").SendMessage("showChartboostInterstitial");
			}

			GUI.DrawTexture(new Rect(0, 0,native_width,native_height), dark);
			GUI.DrawTexture(new Rect(native_width/2-gameover.width/2,200,gameover.width,gameover.height),gameover);
			GUI.Label(new Rect(0,275f,1280,100), Global.name1 + " : " + score1.ToString() + "   " + Global.name2 + " : " + score2.ToString(),cStyle);
			if(score1>score2)
				GUI.Label(new Rect(0,375f,1280,100), Global.name1 + " Wins",cStyle);
			else if(score2>score1)
				GUI.Label(new Rect(0,375f,1280,100), Global.name2 + " Wins",cStyle);
			else
				GUI.Label(new Rect(0,375f,1280,100), "Match Draw...",cStyle);
			if(GUI.Button(new Rect(360,470,261,59),"",mainmenu)){
				// A stored sound setting of 0 means sound plays, and PlayerPrefs.GetInt returns 0
				// for a missing key, so sound plays by default.
				if(PlayerPrefs.GetInt ("sound")==0)
					GetComponent<AudioSource> ().PlayOneShot (hit_sound);
				Application.LoadLevel ("main_menu");
			}
			if(GUI.Button(new Rect(660,470,261,59),"",restart)){
				if(PlayerPrefs.GetInt ("sound")==0)
					GetComponent<AudioSource> ().PlayOneShot (hit_sound);
				// Reloading the current scene runs Start again, which resets the statics and
				// Time.timeScale.
				Application.LoadLevel(Application.loadedLevelName);
			}
		}else if(isGamePaused)
		{
			GUI.DrawTexture(new Rect(0, 0,native_width,native_height), dark);
			GUI.DrawTexture(new Rect(native_width/2-gamepaused.width/2,native_height/2-gamepaused.height/2-60,gamepaused.width,gamepaused.height),gamepaused);
			if(GUI.Button(new Rect(210,470,261,59),"",mainmenu)){
				if(PlayerPrefs.GetInt ("sound")==0)
					GetComponent<AudioSource> ().PlayOneShot (hit_sound);
				Application.LoadLevel ("main_menu");
			}
			if(GUI.Button(new Rect(510,470,261,59),"",restart)){
				if(PlayerPrefs.GetInt ("sound")==0)
					GetComponent<AudioSource> ().PlayOneShot (hit_sound);
				Application.LoadLevel(Application.loadedLevelName);
			}
			if(GUI.Button(new Rect(810,470,261,59),"",resume)){
				if(PlayerPrefs.GetInt ("sound")==0)
					GetComponent<AudioSource> ().PlayOneShot (hit_sound);
				// The pause button set timeScale to 0, which also stops physics and
				// WaitForSeconds; Resume sets it back to 1.
				isGamePaused =false;
				Time.timeScale = 1;
			}

		}
		else{

			if(cue_point)
			{
				GUI.DrawTexture(new Rect(0,0,native_width,native_height),dark);
				if(GUI.RepeatButton(new Rect(native_width/2-200,native_height/2-200,400,400),"",pont))
				{
					if(Input.touchCount > 0)
					{
						Touch touch = Input.GetTouch(0);
						TouchPhase phase = Input.GetTouch(0).phase;
						if (phase == TouchPhase.Moved) {
							endPos = touch.position;

							hp = endPos.y / ry;
							hph = endPos.x / rx;
						}
					}
				}
				// Touch pixels are divided by the GUI scale rx, ry into the 1280x800 units first.
				// The spin stick is limited to touch y 220 to 520 and x 500 to 720. The dot is
				// drawn at 740 - hp because touch y counts up from the bottom while GUI y counts
				// down.
				hp = Mathf.Clamp(hp,220,520);
				hph = Mathf.Clamp(hph,500,720);
				GUI.DrawTexture(new Rect(hph,740-hp,60,60),dot);
				if(GUI.Button(new Rect(580,400,182,90),"",done))
				{	
					// Spin sets the bounce for one shot: hp 220 gives about 0, hp 520 about 1, and
					// the default 370 gives 50/300 + 0.33, about 0.50. regen sets it back to 0.5
					// after scoring.
					metal.bounciness = (hp-320)/300 + 0.33f;
					cue_point = false;

					// With SpeedoState 1, closing the picker activates TimmeerGame.
					if(main_menu.SpeedoState==1)
					{
						TimmeerGame.SetActive(true);
					}



				}
			}

			if(mset)
			{

				if(main_menu.SpeedoState==1)
				{
					GUI.Label(new Rect(30,320,1280,100), "Place 2 balls in 30 Sec", cStyle);				
				}else
				{
					GUI.Label(new Rect(30,320,1280,100), "Place CueBall", cStyle);				
				}




				// Done ends placement: clearing mset stops touch placement in FixedUpdate and
				// every ball found is unfrozen. When no points are pending, regen undoes the flip
				// here, so the player on keeps the first shot.
				if(GUI.Button(new Rect(580,400,182,90),"",done))
				{
					mset = false;
					red1 = GameObject.Find("red1");
					red2 = GameObject.Find("red2");
					red3 = GameObject.Find("red3");
					red4 = GameObject.Find("red4");
					red5 = GameObject.Find("red5");
					red6 = GameObject.Find("red6");
					red7 = GameObject.Find("red7");
					red8 = GameObject.Find("red8");
					red9 = GameObject.Find("red9");
					red10 = GameObject.Find("red10");
					yellow = GameObject.Find("yellow(Clone)");
					green = GameObject.Find("green(Clone)");
					brown = GameObject.Find("brown(Clone)");
					blue = GameObject.Find("blue(Clone)");
					pink = GameObject.Find("pink(Clone)");
					black = GameObject.Find("black(Clone)");

					if (red1 != null) {	
						red1.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;}


					if (red2 != null) {
						red2.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;}


					if (red3 != null) {
						red3.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;}


					if (red4 != null) {
						red4.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;}


					if (red5 != null) {
						red5.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;}


					if (red6 != null) {
						red6.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;}


					if (red7 != null) {
						red7.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;}


					if (red8 != null) {
						red8.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;}


					if (red9 != null) {
						red9.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;}


					if (red10 != null) {
						red10.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;}


					if (yellow != null) {
						yellow.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;}


					if (green != null) {
						green.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;}


					if (brown != null) {
						brown.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;}


					if (blue != null) {
						blue.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;}


					if (pink != null) {
						pink.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;}


					if (black != null) {
						black.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;}
					if (Global.player1)
						Global.player1 = false;
					else
						Global.player1 = true;
					regen();
				}
			}
			if(!mset)
				if (Global.mode == 1) {
					if (Global.player1)
						GUI.DrawTexture (new Rect (20, 10, 320, 148), patti);
					else
						GUI.DrawTexture (new Rect (20, 10, 380, 148), gpatti);
					GUI.Label (new Rect (120, 50, 200, 200), "" + Global.name1, labelStyle);
					// labelStyle is a shared style, so its alignment goes back to UpperLeft before
					// the score labels are drawn.
					labelStyle.alignment = TextAnchor.UpperRight;
					GUI.Label (new Rect (120, 110, 200, 200), "" + Global.name2, labelStyle);
					labelStyle.alignment = TextAnchor.UpperLeft;
					GUI.Label (new Rect (350, 50, 200, 200), score1.ToString (), labelStyle);
					GUI.Label (new Rect (350, 110, 200, 200), score2.ToString (), labelStyle);
					// Both player branches draw the same icon, picked by the first on-ball flag
					// that is set.
					if (Global.player1) {
						if (red)
							GUI.DrawTexture (new Rect (43, 90, 50, 50), nred);
						else if (any)
							GUI.DrawTexture (new Rect (43, 90, 50, 50), nany);
						else if (yel)
							GUI.DrawTexture (new Rect (43, 90, 50, 50), nyellow);
						else if (gre)
							GUI.DrawTexture (new Rect (43, 90, 50, 50), ngreen);
						else if (bro)
							GUI.DrawTexture (new Rect (43, 90, 50, 50), nbrown);
						else if (blu)
							GUI.DrawTexture (new Rect (43, 90, 50, 50), nblue);
						else if (pin)
							GUI.DrawTexture (new Rect (43, 90, 50, 50), npink);
						else if (bla)
							GUI.DrawTexture (new Rect (43, 90, 50, 50), nblack);
					} else {
						if (red)
							GUI.DrawTexture (new Rect (43, 90, 50, 50), nred);
						else if (any)
							GUI.DrawTexture (new Rect (43, 90, 50, 50), nany);
						else if (yel)
							GUI.DrawTexture (new Rect (43, 90, 50, 50), nyellow);
						else if (gre)
							GUI.DrawTexture (new Rect (43, 90, 50, 50), ngreen);
						else if (bro)
							GUI.DrawTexture (new Rect (43, 90, 50, 50), nbrown);
						else if (blu)
							GUI.DrawTexture (new Rect (43, 90, 50, 50), nblue);
						else if (pin)
							GUI.DrawTexture (new Rect (43, 90, 50, 50), npink);
						else if (bla)
							GUI.DrawTexture (new Rect (43, 90, 50, 50), nblack);
					}
				} else {
					// Outside mode 1 a single combined score is shown.
					GUI.Label (new Rect (140, 750, 200, 200), "Score:" + (score2+score1).ToString(), labelStyle);
				}
			if(btn && !cue_point && !wari_change)
			{
				if(GUI.Button(new Rect(10,575,100,100),"",point))
				{
					// Opening the spin picker puts the dot back at its centre, hp 370 and hph 610.
					hp = 370; hph = 610;
					cue_point = true;
				}

				if(GUI.Button(new Rect(1170,10,100,100),"",pause))
				{
					GameObject.Find("AdsManager").SendMessage("showAdMobIntertitial");
					Time.timeScale = 0;
					isGamePaused = true;
				}
				if (Global.mode == 1) {
					if (Global.player1) {
						// tt loses half of Time.deltaTime on each GUI call, and the banner shows
						// while tt is above 0.
						tt -= Time.deltaTime / 2;
						if (tt > 0)
							GUI.Label (new Rect (10, 320, 1280, 100), "" + Global.name1 + " Turn", cStyle);
					} else {
						tt -= Time.deltaTime / 2;
						if (tt > 0)
							GUI.Label (new Rect (10, 320, 1280, 100), "" + Global.name2 + " Turn", cStyle);
					}
				}

	

				// The chalk button's style follows clevel, and a press at any level restores 900.
				if( clevel == 900) //900
				{
					if(GUI.Button(new Rect(15,690,100,100),"",l1))			
					{
						if(PlayerPrefs.GetInt ("sound")==0)
							GetComponent<AudioSource> ().PlayOneShot (chalk);
						clevel = 900;
					}
				}
				else if(clevel == 800)///800
				{

					if(GUI.Button(new Rect(15,690,100,100),"",l2))			
					{
						if(PlayerPrefs.GetInt ("sound")==0)
							GetComponent<AudioSource> ().PlayOneShot (chalk);
						clevel = 900;
					}
				}
				else if(clevel == 600)
				{
					if(GUI.Button(new Rect(15,690,100,100),"",l3))			
					{
						if(PlayerPrefs.GetInt ("sound")==0)
							GetComponent<AudioSource> ().PlayOneShot (chalk);
						clevel = 900;
					}
				}
				else if(clevel == 400)
				{
					if(GUI.Button(new Rect(15,690,100,100),"",l4))			
					{
						if(PlayerPrefs.GetInt ("sound")==0)
							GetComponent<AudioSource> ().PlayOneShot (chalk);
						clevel = 900;
					}
				}

				GUI.DrawTexture(new Rect(10,300f,120,120), EyeTexutre);
				GUI.DrawTexture(new Rect(10,160f,120,120), iyeTexutre);
				// Bar background spanning y 175 to 625; the filled bar below grows upward inside
				// it.
				GUI.DrawTexture(new Rect(1230,175,63,450),pb_bg);

				// While the hit button is held, variable sweeps from 0 to 5 and back. Lerp clamps
				// its t, so variable reaches exactly 5 or 0 once mango passes 1, and the sweep
				// then reverses. The fill is drawn upward from y 605 at 82 units per power step,
				// so full power covers 410 units, up to y 195.
				if(GUI.RepeatButton(new Rect(native_width-128,native_height-128, 128, 128) ,"", hit_btn) && !flik)
				{

					atom=false;
					if(inc_dec%2 == 0)
					{
						mango += Time.deltaTime;
						variable = Mathf.Lerp(0f,5f,mango);
						if(variable == 5)
						{
							mango = 0;
							inc_dec ++;
						}
					}

					else
					{
						mango += Time.deltaTime;
						variable = Mathf.Lerp(5f,0f,mango);
						if(variable == 0)
						{
							mango = 0;
							inc_dec ++;
						}
					}
					GUI.DrawTexture(new Rect(1230,605,63,-(82*variable)),pb);				

				}
				else
					if(Event.current.type == EventType.Repaint && !atom)
				{
					// The release is acted on only during a Repaint event, and setting atom keeps
					// this branch from running again until the next hold, so each hold fires once.
					atom = true;
					mango = 0;
					inc_dec = 0;
					stime = 0;
					dir = Camera.main.transform.forward;
					if(!flik)
						StartCoroutine(action());
				}

			}
			else
				tt = 3;

			// The foul banner advances only on Repaint, once per frame. It grows to a centred
			// 270x100 as mangof reaches 1 after about 2 seconds, and it clears when rem_time drops
			// below 1, about 4 seconds after it started.
			if(fol && Event.current.type == EventType.Repaint)
			{
				rem_time -= Time.deltaTime;

				if(rem_time < 1)
				{
					mangof = 0;
					fol = false;
					rem_time = 5;
				}
				else
				{
					mangof += Time.deltaTime/2;

					variablef = Mathf.Lerp(0,270,mangof);
					h_variablef = Mathf.Lerp(0,100,mangof);

					GUI.DrawTexture(new Rect(native_width/2-(variablef/2),native_height/2-(h_variablef/2),variablef,h_variablef),fool);			
				}
			}

			// Play-again dialog after a penalty in mode 1. It names the player who is not on; No
			// keeps the turn as regen left it, and Yes hands it to the named player.
			if(wari_change)
			{
				GUI.DrawTexture(new Rect(0,0,native_width,native_height),dark);
				if(Global.player1)
					GUI.Label(new Rect(170,280,940,100), " " + Global.name2 + "  Play Again?", cStyle);
				else
					GUI.Label(new Rect(170,280,940,100), " " + Global.name1 + "  Play Again?", cStyle);
				if(GUI.Button(new Rect(300,450,262,66),"",no))					
					wari_change = false;

				if(GUI.Button(new Rect(720,450,262,66),"",yes))	
				{
					if(Global.player1)
						Global.player1 = false;
					else
						Global.player1 = true;
					wari_change = false;
				}
			}
		}
	}


	public void Main ()
	{
	}
}
