/*
 * Runs one pool match on the scene's camera object: it places the cue ball, turns the camera and
 * danda around it, charges and fires shots, and draws every on-screen control through OnGUI. Work
 * is split by Unity's callbacks: FixedUpdate drags the cue ball while mset is set, Update handles
 * pause, aiming and the turn hand-off when the static next or foul flags arrive, and OnGUI draws
 * whichever overlay the flags select. Each shot runs action, which pushes danda and starts
 * cammove, and then either regen (play on) or manna_set (place the cue ball again) prepares the
 * next one. Most match state is held in static fields, so other code can read and set it, and
 * Start resets it for each game.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class Controllerr : MonoBehaviour
{
    public GameObject ball_pre;
    GameObject ball_main;
    public GameObject danda;
    public GameObject full;
    public GameObject half;
    public GameObject top_cam;
    /// <summary>
    /// Looked up by the names ball_1 to ball_15. Unity's overloaded == reports a reference as null
    /// once its object is destroyed, so OnGUI can test these for pocketed balls without finding
    /// them again.
    /// </summary>
    GameObject ball1, ball2, ball3, ball4, ball5, ball6, ball7, ball8, ball9, ball10, ball11, ball12, ball13, ball14, ball15;
    [System.NonSerialized]
    public static Vector3 dir;
    Vector3 fwd;
    Vector2 startPos;
    Vector2 endPos;
    Vector2 force;
    Vector2 mpos;
    /// <summary>
    /// OnGUI lays out every control in this 1280 by 800 space and scales it to the real screen.
    /// </summary>
    float native_width = 1280;
    float native_height = 800;
    float mango;
    [System.NonSerialized]
    public static float variable;
    float stime, svalue, amb;
    [System.NonSerialized]
    public static float rem_time;
    float hph, hpv;
    int inc_dec, nobs;
    [System.NonSerialized]
    public static int adc, mode = 1, clevel1, clevel2, p1p, p2p;
    [System.NonSerialized]
    public static string name1, name2;
    [System.NonSerialized]
    public static bool player1, p18, p28, foul, next, mana, again, fs, p1win, p2win, splash;
    public LineRenderer lr;
    RaycastHit mid_hit;
    [System.NonSerialized]
    public static bool isGameOver;
    /// <summary>
    /// atom is false while the hit button is held, which blocks camera turning; OnGUI fires the
    /// shot when it becomes true again.
    /// </summary>
    bool isGamePaused, atom, shot;
    [System.NonSerialized]
    public static bool mset;
    /// <summary>
    /// khed is true from the start of a shot until regen, and hides the aim line and the shot
    /// controls. fmanna widens the cue-ball placement range once the first placement is done.
    /// </summary>
    bool khed, lleft, rrite, mycam, fmanna, ywyl, cue_point;
    /// <summary>
    /// Seven icons each, drawn for balls 1 to 7 (solid) and 9 to 15 (stripe) in the same order.
    /// </summary>
    public Texture[] solid = new Texture[7], stripe = new Texture[7];
    public Texture pb_bg, pb, queen, score_bg, time_bg, teer, fade, dot, dark, gamepaused, gameover;
    public GUIStyle labelStyle, timeStyle, newStyle, hit_btn, camu_3d, camu_t, point, cueball, pause, mainmenu, restart, resume, done, l1, l2, l3, l4;
    public AudioClip chalk, hit_sound;
    public PhysicMaterial bounce;
    /// <summary>
    /// Makes the game-over branch of OnGUI send its message once, because OnGUI runs several times
    /// per frame.
    /// </summary>
    public bool OnceOverBool;
    public bool OnceWinBool;
    
    // Use this for initialization
    void Start()
    {
      // Static fields keep their values across scene loads, and the restart buttons reload the
      // scene while Time.timeScale is still 0, so all of this has to be reset here.
      OnceOverBool = false;
      OnceWinBool = false;
      Time.timeScale = 1;
      bounce.bounciness = 0.5f;
      mpos = new Vector2(140, 370);
      // The cue ball is made from ball_pre, and the camera and danda are placed at fixed offsets
      // from it: the camera at x + 25, height 30, and danda at x + 17, height 20.8, facing back
      // toward it.
      ball_main = Instantiate(ball_pre);
      transform.eulerAngles = new Vector3(15, 270, 0);
      danda.transform.eulerAngles = new Vector3(358, 90, 0);
      transform.position = new Vector3(ball_main.transform.position.x + 25, 30, ball_main.transform.position.z);
      danda.transform.position = new Vector3(ball_main.transform.position.x + 17, 20.8f, ball_main.transform.position.z);
      ball1 = GameObject.Find("ball_1");
      ball2 = GameObject.Find("ball_2");
      ball3 = GameObject.Find("ball_3");
      ball4 = GameObject.Find("ball_4");
      ball5 = GameObject.Find("ball_5");
      ball6 = GameObject.Find("ball_6");
      ball7 = GameObject.Find("ball_7");
      ball8 = GameObject.Find("ball_8");
      ball9 = GameObject.Find("ball_9");
      ball10 = GameObject.Find("ball_10");
      ball11 = GameObject.Find("ball_11");
      ball12 = GameObject.Find("ball_12");
      ball13 = GameObject.Find("ball_13");
      ball14 = GameObject.Find("ball_14");
      ball15 = GameObject.Find("ball_15");
      isGameOver = false;
      p1win = false;
      p2win = false;
      // Counted down at half speed in mode 0, so 241 units last 482 seconds and the clock first
      // reads 04 : 01.
      rem_time = 241;
      // The match opens in placement mode, with the other balls frozen by manna_set.
      mset = true;
      manna_set();
      top_cam.SetActive(true);
      danda.SetActive(false);
      khed = false;
      atom = true;
      lleft = true;
      rrite = true;
      fs = false;
      p1p = 0;
      p2p = 0;
      p18 = false;
      p28 = false;
      foul = false;
      next = false;
      mana = false;
      again = false;
      // Both players start at the top level; action steps it down after each shot.
      clevel1 = 3500;
      clevel2 = 3500;
      splash = true;
      adc = 0;
    }
	// manna gya mein manna lata hoon
	IEnumerator manna_gya()
	{

		
		// WaitForSeconds uses scaled time, so this delay pauses while Time.timeScale is 0.
		yield return new WaitForSeconds(1);

		// A fresh cue ball replaces ball_main; placement then begins with the other balls frozen.
		ball_main = Instantiate(ball_pre);
		mset = true;
		manna_set();
	}
	// Update is called once per frame
	void Update()
	{
		// Escape toggles the pause overlay and, as the buttons do, time, except after the game has
		// ended.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (!isGameOver)
			{
				if (!isGamePaused)
				{
					if (PlayerPrefs.GetInt("sound") == 0)
					{
						GetComponent<AudioSource>().PlayOneShot(hit_sound);
					}
					isGamePaused = true;
					Time.timeScale = 0;


				}
				else
				{
					if (PlayerPrefs.GetInt("sound") == 0)
					{
						GetComponent<AudioSource>().PlayOneShot(hit_sound);
					}
					isGamePaused = false;
					Time.timeScale = 1;
				}
			}
		}
		// Checked before next. If either win flag is already set, the match ends here; otherwise
		// the turn passes and a new cue ball is spawned one second later.
		if (foul && mana)
		{
			if (p1win == true || p2win == true)
			{
				isGameOver = true;
				Time.timeScale = 0;
			}
			else
			{
				foul = false;
				mana = false;
				Debug.Log("MANNA GYAA");
				if (player1)
				{
					player1 = false;
				}
				else
				{
					player1 = true;
				}
				StartCoroutine(manna_gya());
			}
		}
		// Handles the end of a shot, reported through next. First a player's group is checked for
		// being empty, then the turn is kept (again), passed with ball in hand (foul) or simply
		// passed.
		if (next)
		{
			next = false;
			// The full group is tied to p1p or p2p value 1 and the half group to value 2, the same
			// values OnGUI uses to draw solid or stripe icons. An emptied group sets p18 or p28,
			// and OnGUI then draws the queen icon for that player.
			if (full.transform.childCount == 0)
			{
				if (p1p == 1)
				{
					p18 = true;
				}
				else
				if (p2p == 1)
				{
					p28 = true;
				}
			}
			if (half.transform.childCount == 0)
			{
				if (p1p == 2)
				{
					p18 = true;
				}
				else
				if (p2p == 2)
				{
					p28 = true;
				}
			}
			// The same player shoots again, so player1 is not changed and any foul is dropped.
			if (again)
			{
				again = false;
				foul = false;
				regen();
			}
			else
			{
				if (player1)
				{
					player1 = false;
				}
				else
				{
					player1 = true;
				}
				// After a foul the player who has just been given the turn places the cue ball, as
				// the mset prompt shows.
				if (foul)
				{
					foul = false;
					Debug.Log("FOULLL");
					mset = true;
					manna_set();

				}
				else
				{
					regen();
				}
			}
		}

		if (Application.isEditor)
		{
			// In the editor, holding the mouse button turns the camera and danda around the cue
			// ball. Lerp clamps amb at 1, so the turn speed grows from 0 to 1 degree per frame
			// over the first second of holding.
			if (Input.GetMouseButton(0) && atom && !khed && !mset && !cue_point)
			{
				amb += Time.deltaTime;
				transform.RotateAround(ball_main.transform.position, Vector3.up, Mathf.Lerp(0, -1, amb));
				danda.transform.RotateAround(ball_main.transform.position, Vector3.up, Mathf.Lerp(0, -1, amb));
			}
			else
			{
				amb = 0;
			}
		}
		else
		{
			// The camera may move up only while below height 40 and down only while above 23. The
			// step is 0.2, so it can pass either bound by one step.
			if (transform.position.y < 40) rrite = true; else rrite = false;
			if (transform.position.y > 23) lleft = true; else lleft = false;
			if (Input.touchCount > 0 && atom && !khed && !mset && !cue_point)
			{
				Touch touch = Input.GetTouch(0);
				TouchPhase phase = Input.GetTouch(0).phase;
				if (phase == TouchPhase.Began)
				{
					startPos = touch.position;
				}
				else
				if (phase == TouchPhase.Moved)
				{
					endPos = touch.position;
					// force is measured from where the touch began, not from the last frame, so a
					// longer drag turns faster.
					force = endPos - startPos;
					if (!mset)
					{
						if (mycam)
						{
							amb += Time.deltaTime;
							// When mycam is set, each frame's own touch movement (x plus y) sets
							// the turn.
							transform.RotateAround(ball_main.transform.position, Vector3.up, Mathf.Lerp(0, touch.deltaPosition.y + touch.deltaPosition.x, amb));
							danda.transform.RotateAround(ball_main.transform.position, Vector3.up, Mathf.Lerp(0, touch.deltaPosition.y + touch.deltaPosition.x, amb));
						}
						else
						{
							// A vertical move of more than 3 pixels in one frame raises or lowers
							// the camera by 0.2.
							if (touch.deltaPosition.y > 3 && rrite)
							{
								transform.position = new Vector3(transform.position.x, transform.position.y + 0.2f, transform.position.z);
							}
							else
							if (touch.deltaPosition.y < -3 && lleft)
							{
								transform.position = new Vector3(transform.position.x, transform.position.y - 0.2f, transform.position.z);
							}
							amb += Time.deltaTime;
							// The turn per frame is force.x / 20 scaled by amb. For example, a
							// drag 100 pixels right turns 5 degrees per frame once amb reaches 1,
							// and 1 degree while amb is 0.2.
							transform.RotateAround(ball_main.transform.position, Vector3.up, Mathf.Lerp(0, force.x / 20, amb));
							danda.transform.RotateAround(ball_main.transform.position, Vector3.up, Mathf.Lerp(0, force.x / 20, amb));
						}
					}
				}
				else
				if (phase == TouchPhase.Ended)
				{
					amb = 0;
				}
			}
		}
		if (!khed && !mset)
		{
			// Only x and z are copied and y is never set, so the aim ray stays horizontal at the
			// cue ball's height.
			fwd.x = Camera.main.transform.TransformDirection(Vector3.forward).x;
			fwd.z = Camera.main.transform.TransformDirection(Vector3.forward).z;
			lr.SetVertexCount(2);
			// If the ray hits nothing, the line keeps the two points it had before.
			if (Physics.Raycast(ball_main.transform.position, fwd, out mid_hit))
			{
				lr.SetPosition(0, ball_main.transform.position);
				lr.SetPosition(1, mid_hit.point);
			}
		}
		else
		{
			lr.SetVertexCount(0);
		}
	}
	void FixedUpdate()
	{
		// While placing, each moving touch nudges the cue ball 0.2 per physics step on each axis
		// it moves along. Several touches add their steps.
		if (mset)
		{
			foreach (Touch touch in Input.touches)
			{
				if (touch.phase == TouchPhase.Moved)
				{
					// A move to the right lowers world x, and a move up lowers z.
					if (touch.deltaPosition.x > 0)
					{
						ball_main.transform.position = new Vector3(ball_main.transform.position.x - 0.2f, ball_main.transform.position.y, ball_main.transform.position.z);
					}
					else
					if (touch.deltaPosition.x < 0)
					{
						ball_main.transform.position = new Vector3(ball_main.transform.position.x + 0.2f, ball_main.transform.position.y, ball_main.transform.position.z);
					}

					if (touch.deltaPosition.y > 0)
					{
						ball_main.transform.position = new Vector3(ball_main.transform.position.x, ball_main.transform.position.y, ball_main.transform.position.z - 0.2f);
					}
					else
					if (touch.deltaPosition.y < 0)
					{
						ball_main.transform.position = new Vector3(ball_main.transform.position.x, ball_main.transform.position.y, ball_main.transform.position.z + 0.2f);
					}
					// Before the first Done, x is kept within 36 to 52; after it, fmanna allows
					// -19 to 52. z is always kept within -34 to -1.9.
					if (fmanna)
					{
						ball_main.transform.position = new Vector3(Mathf.Clamp(ball_main.transform.position.x, -19, 52), ball_main.transform.position.y, ball_main.transform.position.z);
					}
					else
					{
						ball_main.transform.position = new Vector3(Mathf.Clamp(ball_main.transform.position.x, 36, 52), ball_main.transform.position.y, ball_main.transform.position.z);
					}
					ball_main.transform.position = new Vector3(ball_main.transform.position.x, ball_main.transform.position.y, Mathf.Clamp(ball_main.transform.position.z, -34, -1.9f));
					// Because the ball is moved by its transform, any velocity is cleared so it
					// stays where it is put.
					ball_main.GetComponent<Rigidbody>().velocity = Vector3.zero;
					ball_main.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
				}
			}
		}

	}

	IEnumerator action()
	{
		// Fires a shot: it locks aiming through khed, starts the overhead camera move, pulls danda
		// back, then drives it forward.
		dir = Camera.main.transform.forward;
		khed = true;
		cammove();
		// Both pushes scale with variable. At variable 2.5, danda gets 1000 backward along dir
		// and, 0.4 s later, 2500 forward.
		danda.GetComponent<Rigidbody>().AddForce(dir.x * -400 * variable, 0, dir.z * -400 * variable);
		yield return new WaitForSeconds(0.4f);
		danda.GetComponent<Rigidbody>().AddForce(dir.x * 1000 * variable, 0, dir.z * 1000 * variable);
		// The shooter's level steps 3500 to 3250 to 3000 to 2800 and stays at 2800.
		if (player1)
		{
			if (clevel1 == 3500)
			{
				clevel1 = 3250;
			}
			else
			if (clevel1 == 3250)
			{
				clevel1 = 3000;
			}
			else
			if (clevel1 == 3000)
			{
				clevel1 = 2800;
			}
		}
		else
		{
			if (clevel2 == 3500)
			{
				clevel2 = 3250;
			}
			else
			if (clevel2 == 3250)
			{
				clevel2 = 3000;
			}
			else
			if (clevel2 == 3000)
			{
				clevel2 = 2800;
			}
		}
	}
	void regen()
	{
		// Stops the overhead move cammove started, so a shot that ends within its 2 s leaves the
		// camera where it is put here.
		iTween.Stop();
		// Puts the camera and danda back at the same offsets from the cue ball that Start uses, so
		// the next aim begins from a known pose.
		transform.eulerAngles = new Vector3(15, 270, 0);
		danda.transform.eulerAngles = new Vector3(358, 90, 0);
		transform.position = new Vector3(ball_main.transform.position.x + 25, 30, ball_main.transform.position.z);
		danda.transform.position = new Vector3(ball_main.transform.position.x + 17, 20.8f, ball_main.transform.position.z);
		danda.SetActive(true);
		// mycam decides whether top_cam stays active during play.
		if (mycam)
		{
			top_cam.SetActive(true);
		}
		else
		{
			top_cam.SetActive(false);
		}
		khed = false;
		// Clears any spin chosen for the last shot: bounciness goes back to 0.5, the value the
		// centred dot gives, and mpos goes back to its default.
		bounce.bounciness = 0.5f;
		mpos = new Vector2(140, 370);

	}
	void cammove()
	{
		// A camera yaw in [90, 270) moves the camera to z = -98 and turns it to yaw 0; any other
		// yaw moves it to z = 62 and turns it to yaw 180. Either way it is at height 98, pitched
		// 45 degrees. The move takes 2 s and the turn 1.5 s.
		if (transform.eulerAngles.y >= 90 && transform.eulerAngles.y < 270)
		{
			iTween.MoveTo(gameObject, new Vector3(16.5f, 98, -98), 2);
			iTween.RotateTo(gameObject, new Vector3(45, 0, 0), 1.5f);
		}
		else
		{
			iTween.MoveTo(gameObject, new Vector3(16.5f, 98, 62), 2);
			iTween.RotateTo(gameObject, new Vector3(45, 180, 0), 1.5f);
		}
	}
	void manna_set()
	{
		danda.SetActive(false);
		top_cam.SetActive(true);
		// GameObject.Find returns only active objects, so balls already gone stay null and are
		// skipped.
		ball1 = GameObject.Find("ball_1");
		ball2 = GameObject.Find("ball_2");
		ball3 = GameObject.Find("ball_3");
		ball4 = GameObject.Find("ball_4");
		ball5 = GameObject.Find("ball_5");
		ball6 = GameObject.Find("ball_6");
		ball7 = GameObject.Find("ball_7");
		ball8 = GameObject.Find("ball_8");
		ball9 = GameObject.Find("ball_9");
		ball10 = GameObject.Find("ball_10");
		ball11 = GameObject.Find("ball_11");
		ball12 = GameObject.Find("ball_12");
		ball13 = GameObject.Find("ball_13");
		ball14 = GameObject.Find("ball_14");
		ball15 = GameObject.Find("ball_15");
		// Freezing keeps the other balls where they are while the cue ball is moved by its
		// transform through FixedUpdate; Done in OnGUI frees them.
		if (ball1 != null)
		{
			ball1.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		}
		if (ball2 != null)
			ball2.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		if (ball3 != null)
			ball3.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		if (ball4 != null)
			ball4.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		if (ball5 != null)
			ball5.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		if (ball6 != null)
			ball6.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		if (ball7 != null)
			ball7.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		if (ball8 != null)
			ball8.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		if (ball9 != null)
			ball9.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		if (ball10 != null)
			ball10.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		if (ball11 != null)
			ball11.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		if (ball12 != null)
			ball12.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		if (ball13 != null)
			ball13.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		if (ball14 != null)
			ball14.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		if (ball15 != null)
			ball15.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
	}
	// OnGUI is called for rendering and handling GUI events
	void OnGUI()
	{
        // Scales the 1280 by 800 layout to the screen. For example, 1920 by 1080 gives rx 1.5 and
        // ry 1.35.
        float rx = Screen.width / native_width;
        float ry = Screen.height / native_height;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));
		if (isGameOver)
		{
      GUI.DrawTexture(new Rect(0, 0, native_width, native_height), dark);
      GUI.DrawTexture(new Rect(native_width / 2 - gameover.width / 2, 200, gameover.width, gameover.height), gameover);
      // Runs once per game over, however many OnGUI calls follow.
      if(OnceOverBool == false)
      {
        OnceOverBool = true;
        GameObject.Find("AdsManager").SendMessage("showChartboostInterstitial");
      }
			// Mode 0 is the timed game, where ywyl tells a cleared table from a run-out clock;
			// mode 1 is the two-player game with named winners.
			if (mode == 0)
			{
				if (ywyl)
					GUI.Label(new Rect(0, 340, 1280, 100), "YOU WIN", newStyle);
				else
					GUI.Label(new Rect(0, 340, 1280, 100), "TIME ENDS", newStyle);
			}
			else
			{
				if (mode == 1)
				{
					if (p1win)
						GUI.Label(new Rect(0, 340, 1280, 100), name1 + " WINS", newStyle);
					else
					if (p2win)
						GUI.Label(new Rect(0, 340, 1280, 100), name2 + " WINS", newStyle);
				}
			}
			if (GUI.Button(new Rect(480, 470, 132, 51), "", mainmenu))
			{
				if (PlayerPrefs.GetInt("sound") == 0)
				{
					GetComponent<AudioSource>().PlayOneShot(hit_sound);
				}
				Application.LoadLevel("main_menu");
			}

			if (GUI.Button(new Rect(670, 470, 186, 51), "", restart))
			{
				if (PlayerPrefs.GetInt("sound") == 0)
				{
					GetComponent<AudioSource>().PlayOneShot(hit_sound);
				}
				// Reloads the current scene, and Start then resets the static state and
				// Time.timeScale.
				Application.LoadLevel(Application.loadedLevelName);
			}
		}
		else
		if (isGamePaused)
		{
      GUI.DrawTexture(new Rect(0, 0, native_width, native_height), dark);
      GUI.DrawTexture(new Rect(native_width / 2 - gamepaused.width/2, native_height / 2 - gamepaused.height/2 - 60, gamepaused.width, gamepaused.height), gamepaused);
      // Each button is 0.2 of a 1305 by 295 image, which is about 261 by 59 layout units.
      if (GUI.Button(new Rect(260, 470, 0.2f * 1305, 0.2f * 295), "", mainmenu))
			{
				if (PlayerPrefs.GetInt("sound") == 0)
				{
					GetComponent<AudioSource>().PlayOneShot(hit_sound);
				}
				Application.LoadLevel("main_menu");

			}
			if (GUI.Button(new Rect(547, 470, 0.2f * 1305, 0.2f * 295), "", restart))
			{
				if (PlayerPrefs.GetInt("sound") == 0)
				{
					GetComponent<AudioSource>().PlayOneShot(hit_sound);
				}
				Application.LoadLevel(Application.loadedLevelName);

			}
			if (GUI.Button(new Rect(840, 470, 0.2f * 1305, 0.2f * 295), "", resume))
			{
				if (PlayerPrefs.GetInt("sound") == 0)
				{
					GetComponent<AudioSource>().PlayOneShot(hit_sound);
				}
				isGamePaused = false;
				Time.timeScale = 1;

			}
		}
		else
		if (mset)
		{
			if (mode == 1)
			{
				// fs chooses between the named place-the-cue-ball prompt and the ball-in-hand
				// prompt.
				if (!fs)
				{
					if (player1)
						GUI.Label(new Rect(0, 0, 1280, 100), name1 + " Place The CueBall", newStyle);
					else
						GUI.Label(new Rect(0, 0, 1280, 100), name2 + " Place The CueBall", newStyle);
				}
				else
				{
					if (player1)
						GUI.Label(new Rect(0, 0, 1280, 100), "Player1 BALL IN HAND", newStyle);
					else
						GUI.Label(new Rect(0, 0, 1280, 100), "Player2 BALL IN HAND", newStyle);
				}
			}
			else
			if (mode == 0)
			{
				GUI.Label(new Rect(0, 0, 1280, 100), "Place The CueBall", newStyle);
			}

			// Done ends placement: unfreezes the remaining balls, widens the placement range for
			// later fouls and sets up the cue behind the ball. An again left by the shot in which
			// the cue ball dropped is dropped too.
			if (GUI.Button(new Rect(1070, 10, 200, 100), "", done))
			{
				mset = false;
				again = false;
				fmanna = true;
				ball1 = GameObject.Find("ball_1");
				ball2 = GameObject.Find("ball_2");
				ball3 = GameObject.Find("ball_3");
				ball4 = GameObject.Find("ball_4");
				ball5 = GameObject.Find("ball_5");
				ball6 = GameObject.Find("ball_6");
				ball7 = GameObject.Find("ball_7");
				ball8 = GameObject.Find("ball_8");
				ball9 = GameObject.Find("ball_9");
				ball10 = GameObject.Find("ball_10");
				ball11 = GameObject.Find("ball_11");
				ball12 = GameObject.Find("ball_12");
				ball13 = GameObject.Find("ball_13");
				ball14 = GameObject.Find("ball_14");
				ball15 = GameObject.Find("ball_15");
				if (ball1 != null)
				{
					ball1.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
				}
				if (ball2 != null)
					ball2.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
				if (ball3 != null)
					ball3.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
				if (ball4 != null)
					ball4.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
				if (ball5 != null)
					ball5.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
				if (ball6 != null)
					ball6.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
				if (ball7 != null)
					ball7.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
				if (ball8 != null)
					ball8.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
				if (ball9 != null)
					ball9.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
				if (ball10 != null)
					ball10.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
				if (ball11 != null)
					ball11.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
				if (ball12 != null)
					ball12.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
				if (ball13 != null)
					ball13.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
				if (ball14 != null)
					ball14.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
				if (ball15 != null)
					ball15.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
				regen();
			}
		}
		else
		if (cue_point)
		{
			GUI.DrawTexture(new Rect(0, 0, native_width, native_height), dark);
			// A 400 by 400 pad in the centre of the layout. While it is held, a moving touch sets
			// the dot's top-left corner.
			if (GUI.RepeatButton(new Rect((native_width / 2) - 200, (native_height / 2) - 200, 400, 400), "", cueball))
			{
				if (Input.touchCount > 0)
				{
					Touch touch = Input.GetTouch(0);
					TouchPhase phase = Input.GetTouch(0).phase;

					if (phase == TouchPhase.Moved)
					{
						mpos = touch.position;
						// Dividing by rx turns screen pixels into layout units.
						hph = mpos.x / rx;

						// Touch y is measured in pixels up from the bottom of the screen while GUI
						// y runs in 1280x800 units down from the top, so it is divided by ry and
						// inverted here before being used as the dot's top edge.
						hpv = 750 - mpos.y / ry;
					}
				}
			}

			// This keeps the dot within the pad.
			hph = Mathf.Clamp(hph, 500, 720);
			hpv = Mathf.Clamp(hpv, 240, 500);
			GUI.DrawTexture(new Rect(hph, hpv, 60, 60), dot);
			if (GUI.Button(new Rect(1070, 10, 200, 100), "", done))
			{
				// The dot's height sets the bounciness of bounce: top (240) gives 0, centre (370)
				// gives 0.5 and bottom (500) gives 1.
				bounce.bounciness = (hpv - 240) / 260;
				cue_point = false;
			}
		}
		else
		{
			if (!khed && !cue_point)
			{
				GUI.DrawTexture(new Rect(1230, 175, 0.2f * 315, 0.2f * 2250), pb_bg);
				// While held, this button sets atom false and moves variable up and down;
				// releasing it fires the shot.
				if (GUI.RepeatButton(new Rect(native_width - 128, native_height - 128, 128, 128), "", hit_btn))
				{
					atom = false;

					// An even inc_dec raises variable from 0 to 5 and an odd one lowers it, so the
					// power swings back and forth. Lerp clamps at 1, so variable reaches exactly 5
					// or 0 and the count flips. For example, after 1.5 s of held calls the value
					// is falling and reads 2.5.
					if (inc_dec % 2 == 0)
					{
						mango += Time.deltaTime;
						variable = Mathf.Lerp(0, 5, mango);
						if (variable == 5)
						{
							mango = 0;
							inc_dec++;
						}
					}
					else
					{
						mango += Time.deltaTime;
						variable = Mathf.Lerp(5, 0, mango);
						if (variable == 0)
						{
							mango = 0;
							inc_dec++;
						}
					}
					// The negative height makes the bar grow upward from y 605, 82 units per power
					// step, up to 410 units at full power.
					GUI.DrawTexture(new Rect(1230, 605, 0.2f * 315, -(82 * variable)), pb);
				}
				else
				if (Event.current.type == EventType.Repaint && !atom)
				{
					atom = true;
					mango = 0;
					inc_dec = 0;
					stime = 0;
					dir = Camera.main.transform.forward;
					if (!khed)
						StartCoroutine(action());
				}
				if (GUI.Button(new Rect(10, 550, 100, 100), "", point))
				{
					// Opens the spin pad with the dot at its centre, which gives bounciness 0.5
					// when confirmed.
					hpv = 370; hph = 610;
					cue_point = true;
				}
				// The chalk button shows l1 to l4 for the current player's level, and tapping it
				// plays the chalk sound and resets the level to 3500.
				if (player1)
				{
					if (clevel1 == 3500)
					{
						if (GUI.Button(new Rect(15, 690, 0.1f * 1000, 0.1f * 1000), "", l1))
						{
							if (PlayerPrefs.GetInt("sound") == 0)
							{
								GetComponent<AudioSource>().PlayOneShot(chalk);
							}
							clevel1 = 3500;
						}
					}
					else
					if (clevel1 == 3250)
					{
						if (GUI.Button(new Rect(15, 690, 0.1f * 1000, 0.1f * 1000), "", l2))
						{
							if (PlayerPrefs.GetInt("sound") == 0)
							{
								GetComponent<AudioSource>().PlayOneShot(chalk);
							}
							clevel1 = 3500;
						}
					}
					else
					if (clevel1 == 3000)
					{
						if (GUI.Button(new Rect(15, 690, 0.1f * 1000, 0.1f * 1000), "", l3))
						{
							if (PlayerPrefs.GetInt("sound") == 0)
							{
								GetComponent<AudioSource>().PlayOneShot(chalk);
							}
							clevel1 = 3500;
						}
					}
					else
					if (clevel1 == 2800)
					{
						if (GUI.Button(new Rect(15, 690, 0.1f * 1000, 0.1f * 1000), "", l4))
						{
							if (PlayerPrefs.GetInt("sound") == 0)
							{
								GetComponent<AudioSource>().PlayOneShot(chalk);
							}
							clevel1 = 3500;
						}
					}
				}
				else
				{
					if (clevel2 == 3500)
					{
						if (GUI.Button(new Rect(15, 690, 0.1f * 1000, 0.1f * 1000), "", l1))
						{
							if (PlayerPrefs.GetInt("sound") == 0)
							{
								GetComponent<AudioSource>().PlayOneShot(chalk);
							}
							clevel2 = 3500;
						}
					}
					else
					if (clevel2 == 3250)
					{
						if (GUI.Button(new Rect(15, 690, 0.1f * 1000, 0.1f * 1000), "", l2))
						{
							if (PlayerPrefs.GetInt("sound") == 0)
							{
								GetComponent<AudioSource>().PlayOneShot(chalk);
							}
							clevel2 = 3500;
						}
					}
					else
					if (clevel2 == 3000)
					{
						if (GUI.Button(new Rect(15, 690, 0.1f * 1000, 0.1f * 1000), "", l3))
						{
							if (PlayerPrefs.GetInt("sound") == 0)
							{
								GetComponent<AudioSource>().PlayOneShot(chalk);
							}
							clevel2 = 3500;
						}
					}
					else
					if (clevel2 == 2800)
					{
						if (GUI.Button(new Rect(15, 690, 0.1f * 1000, 0.1f * 1000), "", l4))
						{
							if (PlayerPrefs.GetInt("sound") == 0)
							{
								GetComponent<AudioSource>().PlayOneShot(chalk);
							}
							clevel2 = 3500;
						}
					}

				}
			}
			if (mode == 0)
			{
				// The timed game runs until rem_time falls to 1 or below, or the table is cleared.
				if (rem_time > 1)
				{
					if (!mset)
						rem_time -= Time.deltaTime / 2;
					// The table counts as cleared when both groups have no children and ball_8 is
					// gone.
					if (full.transform.childCount == 0 && half.transform.childCount == 0 && ball8 == null)
					{
						ywyl = true;
						isGameOver = true;
						Time.timeScale = 0;
					}
					// The count shown is both groups' children, plus one while ball_8 remains.
					nobs = full.transform.childCount + half.transform.childCount;
					if (ball8 != null)
						nobs++;
					GUI.DrawTexture(new Rect(0, 0, 1280, 100), time_bg);

					if (GUI.Button(new Rect(600, 10, 80, 80), "", pause))
					{
						// Each press sends a message to the object named AdsManager before
						// pausing.
						GameObject.Find("AdsManager").SendMessage("showAdMobIntertitial");
            isGamePaused = true;
						Time.timeScale = 0;
					}
					GUI.Label(new Rect(1200, 30, 100, 100), nobs.ToString(), timeStyle);
					// Minutes always get a leading 0, and seconds only below 10. For example,
					// rem_time 241 shows 04 : 01 and 125 shows 02 : 05.
					if (Mathf.FloorToInt(rem_time % 60) < 10)
						GUI.Label(new Rect(315, 30, 150, 100), "0" + Mathf.FloorToInt(rem_time / 60).ToString() + " : 0" + Mathf.FloorToInt(rem_time % 60).ToString(), timeStyle);
					else
						GUI.Label(new Rect(315, 30, 150, 100), "0" + Mathf.FloorToInt(rem_time / 60).ToString() + " : " + Mathf.FloorToInt(rem_time % 60).ToString(), timeStyle);
        }
				else
				{
					// With the clock run out, the game-over screen shows TIME ENDS.
					ywyl = false;
					isGameOver = true;
					Time.timeScale = 0;
				}
			}
			else
			if (mode == 1)
			{
				// The score bar shows each player's name, an arrow for whose turn it is, and their
				// seven icons (or the queen once their group is empty).
				GUI.DrawTexture(new Rect(0, 0, 1280, 136), score_bg);
				if (GUI.Button(new Rect(600, 25, 80, 80), "", pause))
				{
          isGamePaused = true;
					Time.timeScale = 0;
				}
          // p1p chooses solid (1) or stripe (2) icons for the left side; any other value draws
          // none.
          if (p18)
					GUI.DrawTexture(new Rect(12, 54, 75, 75), queen);
				else
				if (p1p == 1)
				{
					// A gone ball keeps its icon with fade drawn on top of it.
					if (ball1 != null)
						GUI.DrawTexture(new Rect(12, 54, 75, 75), solid[0]);
					else
					{
						GUI.DrawTexture(new Rect(12, 54, 75, 75), solid[0]);
						GUI.DrawTexture(new Rect(12, 54, 75, 75), fade);
					}
					if (ball2 != null)
						GUI.DrawTexture(new Rect(92, 54, 75, 75), solid[1]);
					else
					{
						GUI.DrawTexture(new Rect(92, 54, 75, 75), solid[1]);
						GUI.DrawTexture(new Rect(92, 54, 75, 75), fade);
					}
					if (ball3 != null)
						GUI.DrawTexture(new Rect(172, 54, 75, 75), solid[2]);
					else
					{
						GUI.DrawTexture(new Rect(172, 54, 75, 75), solid[2]);
						GUI.DrawTexture(new Rect(172, 54, 75, 75), fade);
					}
					if (ball4 != null)
						GUI.DrawTexture(new Rect(252, 54, 75, 75), solid[3]);
					else
					{
						GUI.DrawTexture(new Rect(252, 54, 75, 75), solid[3]);
						GUI.DrawTexture(new Rect(252, 54, 75, 75), fade);
					}
					if (ball5 != null)
						GUI.DrawTexture(new Rect(332, 54, 75, 75), solid[4]);
					else
					{
						GUI.DrawTexture(new Rect(332, 54, 75, 75), solid[4]);
						GUI.DrawTexture(new Rect(332, 54, 75, 75), fade);
					}
					if (ball6 != null)
						GUI.DrawTexture(new Rect(412, 54, 75, 75), solid[5]);
					else
					{
						GUI.DrawTexture(new Rect(412, 54, 75, 75), solid[5]);
						GUI.DrawTexture(new Rect(412, 54, 75, 75), fade);
					}
					if (ball7 != null)
						GUI.DrawTexture(new Rect(492, 54, 75, 75), solid[6]);
					else
					{
						GUI.DrawTexture(new Rect(492, 54, 75, 75), solid[6]);
						GUI.DrawTexture(new Rect(492, 54, 75, 75), fade);
					}
				}
				else
				if (p1p == 2)
				{
					if (ball9 != null)
						GUI.DrawTexture(new Rect(12, 54, 75, 75), stripe[0]);
					else
					{
						GUI.DrawTexture(new Rect(12, 54, 75, 75), stripe[0]);
						GUI.DrawTexture(new Rect(12, 54, 75, 75), fade);
					}
					if (ball10 != null)
						GUI.DrawTexture(new Rect(92, 54, 75, 75), stripe[1]);
					else
					{
						GUI.DrawTexture(new Rect(92, 54, 75, 75), stripe[1]);
						GUI.DrawTexture(new Rect(92, 54, 75, 75), fade);
					}
					if (ball11 != null)
						GUI.DrawTexture(new Rect(172, 54, 75, 75), stripe[2]);
					else
					{
						GUI.DrawTexture(new Rect(172, 54, 75, 75), stripe[2]);
						GUI.DrawTexture(new Rect(172, 54, 75, 75), fade);
					}
					if (ball12 != null)
						GUI.DrawTexture(new Rect(252, 54, 75, 75), stripe[3]);
					else
					{
						GUI.DrawTexture(new Rect(252, 54, 75, 75), stripe[3]);
						GUI.DrawTexture(new Rect(252, 54, 75, 75), fade);
					}
					if (ball13 != null)
						GUI.DrawTexture(new Rect(332, 54, 75, 75), stripe[4]);
					else
					{
						GUI.DrawTexture(new Rect(332, 54, 75, 75), stripe[4]);
						GUI.DrawTexture(new Rect(332, 54, 75, 75), fade);
					}
					if (ball14 != null)
						GUI.DrawTexture(new Rect(412, 54, 75, 75), stripe[5]);
					else
					{
						GUI.DrawTexture(new Rect(412, 54, 75, 75), stripe[5]);
						GUI.DrawTexture(new Rect(412, 54, 75, 75), fade);
					}
					if (ball15 != null)
						GUI.DrawTexture(new Rect(492, 54, 75, 75), stripe[6]);
					else
					{
						GUI.DrawTexture(new Rect(492, 54, 75, 75), stripe[6]);
						GUI.DrawTexture(new Rect(492, 54, 75, 75), fade);
					}
				}
				// The right side repeats the same icon rules for the second player, starting at x
				// 717.
				if (p28)
					GUI.DrawTexture(new Rect(717, 54, 75, 75), queen);
				else
				if (p2p == 1)
				{
					if (ball1 != null)
						GUI.DrawTexture(new Rect(717, 54, 75, 75), solid[0]);
					else
					{
						GUI.DrawTexture(new Rect(717, 54, 75, 75), solid[0]);
						GUI.DrawTexture(new Rect(717, 54, 75, 75), fade);
					}
					if (ball2 != null)
						GUI.DrawTexture(new Rect(797, 54, 75, 75), solid[1]);
					else
					{
						GUI.DrawTexture(new Rect(797, 54, 75, 75), solid[1]);
						GUI.DrawTexture(new Rect(797, 54, 75, 75), fade);
					}
					if (ball3 != null)
						GUI.DrawTexture(new Rect(877, 54, 75, 75), solid[2]);
					else
					{
						GUI.DrawTexture(new Rect(877, 54, 75, 75), solid[2]);
						GUI.DrawTexture(new Rect(877, 54, 75, 75), fade);
					}
					if (ball4 != null)
						GUI.DrawTexture(new Rect(957, 54, 75, 75), solid[3]);
					else
					{
						GUI.DrawTexture(new Rect(957, 54, 75, 75), solid[3]);
						GUI.DrawTexture(new Rect(957, 54, 75, 75), fade);
					}
					if (ball5 != null)
						GUI.DrawTexture(new Rect(1037, 54, 75, 75), solid[4]);
					else
					{
						GUI.DrawTexture(new Rect(1037, 54, 75, 75), solid[4]);
						GUI.DrawTexture(new Rect(1037, 54, 75, 75), fade);
					}
					if (ball6 != null)
						GUI.DrawTexture(new Rect(1117, 54, 75, 75), solid[5]);
					else
					{
						GUI.DrawTexture(new Rect(1117, 54, 75, 75), solid[5]);
						GUI.DrawTexture(new Rect(1117, 54, 75, 75), fade);
					}
					if (ball7 != null)
						GUI.DrawTexture(new Rect(1197, 54, 75, 75), solid[6]);
					else
					{
						GUI.DrawTexture(new Rect(1197, 54, 75, 75), solid[6]);
						GUI.DrawTexture(new Rect(1197, 54, 75, 75), fade);
					}
				}
				else
				if (p2p == 2)
				{
					if (ball9 != null)
						GUI.DrawTexture(new Rect(717, 54, 75, 75), stripe[0]);
					else
					{
						GUI.DrawTexture(new Rect(717, 54, 75, 75), stripe[0]);
						GUI.DrawTexture(new Rect(717, 54, 75, 75), fade);
					}
					if (ball10 != null)
						GUI.DrawTexture(new Rect(797, 54, 75, 75), stripe[1]);
					else
					{
						GUI.DrawTexture(new Rect(797, 54, 75, 75), stripe[1]);
						GUI.DrawTexture(new Rect(797, 54, 75, 75), fade);
					}
					if (ball11 != null)
						GUI.DrawTexture(new Rect(877, 54, 75, 75), stripe[2]);
					else
					{
						GUI.DrawTexture(new Rect(877, 54, 75, 75), stripe[2]);
						GUI.DrawTexture(new Rect(877, 54, 75, 75), fade);
					}
					if (ball12 != null)
						GUI.DrawTexture(new Rect(957, 54, 75, 75), stripe[3]);
					else
					{
						GUI.DrawTexture(new Rect(957, 54, 75, 75), stripe[3]);
						GUI.DrawTexture(new Rect(957, 54, 75, 75), fade);
					}
					if (ball13 != null)
						GUI.DrawTexture(new Rect(1037, 54, 75, 75), stripe[4]);
					else
					{
						GUI.DrawTexture(new Rect(1037, 54, 75, 75), stripe[4]);
						GUI.DrawTexture(new Rect(1037, 54, 75, 75), fade);
					}
					if (ball14 != null)
						GUI.DrawTexture(new Rect(1117, 54, 75, 75), stripe[5]);
					else
					{
						GUI.DrawTexture(new Rect(1117, 54, 75, 75), stripe[5]);
						GUI.DrawTexture(new Rect(1117, 54, 75, 75), fade);
					}
					if (ball15 != null)
						GUI.DrawTexture(new Rect(1197, 54, 75, 75), stripe[6]);
					else
					{
						GUI.DrawTexture(new Rect(1197, 54, 75, 75), stripe[6]);
						GUI.DrawTexture(new Rect(1197, 54, 75, 75), fade);
					}
				}
				GUI.Label(new Rect(90, 10, 100, 100), name1, labelStyle);
				GUI.Label(new Rect(795, 10, 100, 100), name2, labelStyle);
				// teer marks the player whose turn it is, beside their name.
				if (player1)
					GUI.DrawTexture(new Rect(20, 5, 38, 44), teer);
				else
					GUI.DrawTexture(new Rect(725, 5, 38, 44), teer);
			}
		}
	}
}
