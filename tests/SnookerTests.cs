/*
 * Plays the snooker level, reached through the menu's scene buttons or started directly. It checks
 * placing in the D, aiming, the power shot, chalk, spin, scoring, fouls, the colour clearance,
 * pausing, the speedo timer and ball restraint. Assertions read the static fields of Controller
 * and Global, which outlive each command batch, so More carries on the same level.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SnookerTests : Game
{
    // the menu's scene buttons, as they call main_menu
    const string Practice = "send main_menu PracticeMode\nframes 2\n";
    const string TwoPlayers = "send main_menu TwoPlayer\nframes 15\nsend main_menu OneNameNext\nsend main_menu IrePlayer\n"
        + "send main_menu opponentNext\nsend main_menu THiPlayer2\nsend main_menu VersusNext\nframes 2\n";
    /// <summary>
    /// Done is the tap that ends placing. Shot charges the power for 25 frames and then runs 160
    /// frames.
    /// </summary>
    const string Done = "tap 670 445\n";
    const string Shot = "hold 1216 736 25\nframes 160\n";

    static Controller Table => Named("Main Camera").GetComponent<Controller>();

    [Fact]
    public void The_cue_ball_is_placed_in_the_D_then_Done_sets_up_the_shot()
    {
        // A 20-frame drag to the right stops at x -20.3. An 80-frame diagonal drag leaves the ball
        // 4 from (-20.3, -1.535591, 6.15), on the edge of a circle of radius 4 round that point.
        Run(Practice + "drag 640 300 5 0 20\n");
        Assert.Equal(-20.3f, At("manna(Clone)").x, 3);
        Run(Practice + "drag 640 300 -5 -5 80\n" + Done);
        Vector3 ball = At("manna(Clone)");
        Assert.Equal(4, Vector3.Distance(ball, new Vector3(-20.3f, -1.535591f, 6.15f)), 2);
        Assert.Equal(RigidbodyConstraints.None, Named("red1").GetComponent<Rigidbody>().constraints);
        Assert.Equal(ball.x - 12, At("Main Camera").x, 3);
        Assert.Equal(ball.z, At("danda").z, 3);
        Assert.Equal(90, Named("Main Camera").transform.eulerAngles.y);
    }

    [Fact]
    public void A_sideways_drag_turns_camera_and_cue_round_the_ball_and_an_upward_drag_lifts_the_camera()
    {
        Run(Practice + Done + "drag 640 500 10 0 10\n");
        Transform cam = Named("Main Camera").transform, cue = Named("danda").transform;
        Assert.InRange(cam.eulerAngles.y, 91, 120);
        // Unlike in pool, the cue's yaw here is the camera's plus 180, and the camera keeps 12
        // from the ball in the ball's plane.
        Assert.Equal(cam.eulerAngles.y + 180, cue.eulerAngles.y, 3);
        Assert.Equal(12, Vector3.Distance(new Vector3(cam.position.x, -1.535591f, cam.position.z), At("manna(Clone)")), 3);
        Run(Practice + Done + "drag 640 500 0 -10 5\n");
        // An upward drag raises the camera: 5 frames bring y to 4, and 60 frames stop it between
        // 10 and 10.2.
        Assert.Equal(4, At("Main Camera").y, 3);
        Run(Practice + Done + "drag 640 500 0 -10 60\n");
        Assert.InRange(At("Main Camera").y, 10, 10.2f);
    }

    [Fact]
    public void Holding_the_power_button_then_releasing_drives_the_cue_and_flies_the_camera_overhead()
    {
        Run(Practice + Done + "hold 1216 736 25\nframes 2\n");
        Assert.Equal(2.6f, Controller.variable, 3);
        // Two frames after a 25-frame hold, the power is 2.6 and the cue is pulled back. One 0.02
        // s step of force -400 times 2.6, on the stub's mass of 1, gives dir.x * -20.8.
        Assert.Equal(Controller.dir.x * -400 * 2.6f * 0.02f, Named("danda").GetComponent<Rigidbody>().velocity.x, 3);
        More("frames 160\n");
        // After 160 more frames the force is +600, giving dir.x * 31.2, which drives the cue
        // forward. The camera is then overhead at height 45, pitched 60, and one shot has taken
        // the chalk to 800.
        Assert.Equal(Controller.dir.x * 600 * 2.6f * 0.02f, Named("danda").GetComponent<Rigidbody>().velocity.x, 3);
        Assert.Equal(new Vector3(-6.5f, 45, -20), At("Main Camera"));
        Assert.Equal(new Vector3(60, 0, 0), Named("Main Camera").transform.eulerAngles);
        Assert.Equal(800, Controller.clevel);
    }

    [Fact]
    public void Chalk_wears_900_800_600_400_and_the_chalk_button_restores_it()
    {
        // Four shots with a red first contact wear the chalk down to its last image, l4, and the
        // button at (65, 740) puts clevel back to 900.
        string shots = string.Concat(Enumerable.Repeat(Shot + Play("red1"), 4));
        string run = Run(Practice + Done + shots + "show\ntap 65 740\n");
        Assert.Contains("button (15,690,100,100) l4", run);
        Assert.EndsWith("> tap 65 740\nsound chalk\n", run);
        Assert.Equal(900, Controller.clevel);
    }

    [Fact]
    public void The_spin_pad_sets_the_bounciness_from_the_dot()
    {
        // The tap at 60 625 opens the spin pad. The (3, -4) drag draws the dot at (670, 300), and
        // the second Done closes the pad and sets metal's bounciness.
        string run = Run(Practice + Done + "tap 60 625\ndrag 640 400 3 -4 10\nshow\n" + Done);
        Assert.Contains("texture (670,300,60,60) dot", run);
        Assert.Equal((440 - 320) / 300f + 0.33f, Table.metal.bounciness, 3);
    }

    [Fact]
    public void A_red_scores_1_then_the_nominated_colour_its_value_and_a_miss_passes_the_turn()
    {
        // Potting red3 scores 1 and makes any colour on. Potting blue adds 5 for a total of 6,
        // keeps You at the table and puts red back on. The red1 miss then passes the turn.
        string run = Run(TwoPlayers + Done + Play("red3", "red3") + "show\n" + Play("blue(Clone)", "blue(Clone)") + "show\n" + Play("red1") + "show\n");
        string[] shows = run.Split("> show");
        Assert.Contains("label (350,50,200,200) 1\n", shows[1]);
        Assert.Contains("texture (43,90,50,50) nany", shows[1]);
        Assert.Contains("label (350,50,200,200) 6\n", shows[2]);
        Assert.Contains("texture (43,90,50,50) nred", shows[2]);
        Assert.Contains("You Turn", shows[2]);
        Assert.Contains("OPPONENT Turn", shows[3]);
        Assert.Equal(9, Named("laal").transform.childCount);
        Assert.True(Named("blue(Clone)"));
    }

    [Theory]
    [InlineData("red1", "pink(Clone)", 6)]   // red on, a colour potted
    [InlineData("red1", "green(Clone)", 4)]
    [InlineData("blue(Clone)", "red1", 5)]   // blue nominated, a red potted
    [InlineData("black(Clone)", "yellow(Clone)", 7)]  // black nominated, another colour potted
    public void A_ball_not_on_potted_costs_the_shooter_and_passes_the_turn(string first, string potted, int penalty)
    {
        // When the ball on is a colour, red2 is potted first for 1 point, so a nominated blue with
        // red1 potted shows 1 - 5 = -4.
        string before = first == "red1" ? "" : Play("red2", "red2");
        string run = Run(TwoPlayers + Done + before + Play(first, potted) + "show\n");
        Assert.Contains("label (350,50,200,200) " + ((before != "" ? 1 : 0) - penalty) + "\n", run);
        Assert.False(Global.player1);
    }

    [Theory]
    [InlineData("", "pink(Clone)", 6)]      // red on, a colour first
    [InlineData("red4", "red1", 4)]         // any colour on, a red first
    [InlineData("", null, 4)]               // nothing touched
    public void The_first_ball_touched_decides_the_foul_and_its_penalty(string before, string first, int penalty)
    {
        string pre = before == "" ? "" : Play(before, before);
        string run = Run(TwoPlayers + Done + pre + Play(first) + "show\n");
        Assert.Contains("label (350,50,200,200) " + ((pre != "" ? 1 : 0) - penalty) + "\n", run);
        Assert.Contains("fool", run.Split("> show")[1]);
    }

    [Fact]
    public void A_colour_first_with_any_on_is_the_nomination()
    {
        // After a red, the first colour touched becomes the nomination: pink sets tpin, not tyel,
        // and no foul or penalty follows.
        Run(Practice + Done + Play("red1", "red1") + "roll manna(Clone) 5 0 0\nhit manna(Clone) pink(Clone)\n");
        Assert.True(Controller.tpin && !Controller.tyel && !ball.foul);
        Assert.Equal(0, Controller.minus);
    }

    [Fact]
    public void A_potted_cue_ball_costs_by_the_ball_on_comes_back_after_2_s_and_is_placed_again()
    {
        // In practice, red1 scores 1 and blue 5, red2 is a miss, then the cue ball potted with red
        // on costs 4, so the score is 2. The 95-frame check falls inside the 2 s wait and the
        // 105-frame one after it.
        string run = Run(Practice + Done + Play("red1", "red1") + Play("blue(Clone)", "blue(Clone)") + Play("red2") 
            + "roll manna(Clone) 5 0 0\npot manna(Clone)\nframes 95\nwhere manna(Clone)\nframes 10\nshow\n" + Done + "show\n");
        Assert.Contains("no object manna(Clone)", run);
        Assert.Contains("label (30,320,1280,100) Place CueBall", run);
        Assert.Contains("Score:2\n", run);   // 1 + 5 - 4
    }

    [Theory]
    [InlineData("red1", "green(Clone)", 4)]
    [InlineData("red1", "pink(Clone)", 6)]
    [InlineData("red1", "black(Clone)", 7)]
    [InlineData("", "pink(Clone)", 6)]   // red on, the foul on pink stays above 4
    public void A_cue_ball_in_off_costs_the_highest_of_4_the_ball_on_and_the_ball_hit(string before, string first, int penalty)
    {
        // With red1 down, green first costs max(4, 3) = 4, pink 6 and black 7. With red on, pink
        // first costs max(4, 1, 6) = 6.
        string pre = before == "" ? "" : Play(before, before);
        Run(Practice + Done + pre + "roll manna(Clone) 5 0 0\nhit manna(Clone) " + first + "\npot manna(Clone)\n");
        Assert.Equal(penalty, Controller.minus);
    }

    [Fact]
    public void A_penalty_drops_the_point_of_a_red_potted_in_the_same_shot()
    {
        string run = Run(TwoPlayers + Done + Play("pink(Clone)", "red3") + "tap 431 483\n" + Play("blue(Clone)") + "show\n");
        Assert.Contains("label (350,110,200,200) 0\n", run.Split("> show")[1]);
        Assert.Contains("label (10,320,1280,100) You Turn", run.Split("> show")[1]);
    }

    [Fact]
    public void After_a_penalty_the_play_again_prompt_gives_the_turn_back_on_Yes_and_keeps_it_on_No()
    {
        // Potting the cue ball after red1 takes You's score to -4. The 110 frames cover the 2 s
        // return before Done places the ball again.
        string run = Run(TwoPlayers + Done + Play("red1", "manna(Clone)") + "frames 110\n" + Done + "show\n" + "tap 851 483\n");
        Assert.Contains("label (170,280,940,100)  You  Play Again?", run);
        Assert.Contains("label (350,50,200,200) -4\n", run);
        Assert.True(Global.player1);
        More(Play(null) + "tap 431 483\n");
        Assert.False(Global.player1);
    }

    [Fact]
    public void Pause_stops_time_and_asks_for_an_ad_then_Resume_Restart_and_Main_menu()
    {
        // The tap at 1220 60 is the pause button. From the pause menu, 940 500 resumes, 640 500
        // restarts Play and 340 500 loads main_menu.
        string run = Run(Practice + Done + "tap 1220 60\n");
        Assert.Contains("log ad asked for: AdMob interstitial", run);
        Assert.Equal(0, Time.timeScale);
        More("tap 940 500\n");
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("sound hit_sound\nload Play", More("tap 1220 60\ntap 640 500\n"));
        Assert.Contains("sound hit_sound\nload main_menu", More("frames 2\n" + Done + "tap 1220 60\ntap 340 500\n"));
    }

    [Fact]
    public void Reds_then_yellow_to_black_clear_the_table_and_black_ends_the_game_with_one_ad()
    {
        string shots = "";
        // Ten reds each followed by yellow score 10 x (1 + 2) = 30. Yellow to pink add 2 + 3 + 4 +
        // 5 + 6 = 20, and black adds 7, for 57.
        for (int n = 1; n <= 10; n++) shots += Play("red" + n, "red" + n) + Play("yellow(Clone)", "yellow(Clone)");
        foreach (string c in new[] { "yellow", "green", "brown", "blue", "pink" })
            shots += Play(c + "(Clone)", c + "(Clone)") + "show\n";
        string run = Run(TwoPlayers + Done + shots + Play("black(Clone)", "black(Clone)") + "frames 50\nshow\ntap 790 500\n");
        // shows[1] follows the clearance yellow, so green is on; shows[5] follows pink, so black
        // is on; shows[6] is the end screen.
        string[] shows = run.Split("> show");
        Assert.Contains("texture (43,90,50,50) ngreen", shows[1]);
        Assert.Contains("texture (43,90,50,50) nblack", shows[5]);
        Assert.Contains("label (0,275,1280,100) You : 57   OPPONENT : 0\nlabel (0,375,1280,100) You Wins", shows[6]);
        Assert.Single(run.Split("Chartboost").Skip(1));
        Assert.EndsWith("sound hit_sound\nload Play\n", run);
    }

    [Fact]
    public void A_colour_potted_out_of_order_in_the_clearance_costs_its_value()
    {
        string shots = "";
        for (int n = 1; n <= 10; n++) shots += Play("red" + n, "red" + n) + Play("yellow(Clone)", "yellow(Clone)");
        // The reds phase leaves 30. With yellow on, pink going down costs its 6, which gives 24.
        Run(Practice + Done + shots + Play("yellow(Clone)", "pink(Clone)"));
        Assert.True(Controller.yel);
        Assert.Contains("Score:24\n", More("show\n"));   // 30 - 6
    }

    [Fact]
    public void The_HUD_shows_names_scores_the_ball_on_and_whose_turn_or_one_score_in_practice()
    {
        string run = Run(TwoPlayers + Done + "show\n");
        Assert.Contains("texture (20,10,320,148) patti\nlabel (120,50,200,200) You\nlabel (120,110,200,200) OPPONENT\n"
            + "label (350,50,200,200) 0\nlabel (350,110,200,200) 0\ntexture (43,90,50,50) nred", run);
        Assert.Contains("label (10,320,1280,100) You Turn", run);
        Assert.DoesNotContain("You Turn", More("frames 160\nshow\n"));
        Assert.Contains("label (140,750,200,200) Score:0", Run(Practice + Done + "show\n"));
    }

    [Fact]
    public void The_speedo_timer_counts_30_s_from_the_spin_pad_then_ends_the_game()
    {
        // The timer starts at the spin-pad tap. After 1490 frames it shows 1; 10 more make 1500
        // frames, 30 s at 0.02 s a frame, and end the game as a draw.
        string run = Run("send main_menu SpeedoChallange\nframes 2\n" + Done + "tap 60 625\n" + Done + "frames 1490\nshow\n");
        Assert.Contains("label (540,10,200,100) 1\n", run);
        Assert.False(Controller.isGameOver);
        run = More("frames 10\nshow\n");
        Assert.True(Controller.isGameOver);
        Assert.Contains("label (0,375,1280,100) Match Draw...", run);
    }

    [Fact]
    public void Restrict_puts_a_lifted_ball_back_and_a_cushion_quarters_horizontal_speed()
    {
        Run(Practice + Done + "roll red1 8 3 -4\nhit red1 Pocket Net\n");
        // Hitting Pocket Net quarters the x and z of the (8, 3, -4) velocity to 2 and -1 and
        // leaves y at 3.
        Assert.Equal(new Vector3(2, 3, -1), Named("red1").GetComponent<Rigidbody>().velocity);
        More("move red1 8 -1 6\n");
        // Moved up to y -1, red1 is put back to y -1.5.
        Assert.Equal(-1.5f, At("red1").y);
    }

    [Fact]
    public void A_pot_sounds_with_pref_sound_0_only_and_a_ball_not_on_shows_the_foul_image()
    {
        // PlayerPrefs are cleared before each run, so sound starts unset and the pot is heard.
        // Setting it to 1 silences the next pot.
        string run = Run(Practice + Done + "pot green(Clone)\nframes 20\nshow\n");
        Assert.Contains("pot green(Clone)\nsound poot", run);
        Assert.Contains("fool", run);
        PlayerPrefs.SetInt("sound", 1);
        Assert.DoesNotContain("poot", Run(Practice + Done + "pot red1\n"));
    }

    [Fact]
    public void The_music_plays_looping_and_the_top_camera_follows_behind_and_above_the_table()
    {
        string run = Run("frames 300\n", "Play");
        Assert.Contains("sound bg (looping)", run);
        Assert.Equal("(-6.5, 2.5, -3.85)", At("top_cam").ToString());
    }
}
