/*
 * Plays the pool level, started straight from its arguments (scene, mode and two player names),
 * and checks cue-ball placing, aiming, chalk, spin, turns, fouls, the end screens and the pause
 * menu. Game.Play scripts each shot. Controllerr's static fields hold the match state, so More
 * carries on the level that the last Run left.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PoolTests : Game
{
    const string Done = "tap 1170 60\n";
    /// <summary>
    /// Mode 1 is the two-player game; mode 0, used further down, is the time challenge.
    /// </summary>
    static readonly string[] TwoPlayers = { "Pool", "1", "Asha", "Ravi" };

    static Controllerr Table => Named("Main Camera").GetComponent<Controllerr>();

    [Fact]
    public void The_cue_ball_is_placed_inverted_within_the_bounds_then_Done_sets_up_the_shot()
    {
        string run = Run("show\ndrag 640 400 5 5 10\n", TwoPlayers);
        Assert.Contains("label (0,0,1280,100) Asha Place The CueBall", run);
        Assert.Equal("(42, 20, -16)", At("manna(Clone)").ToString());
        // The 100-frame drag travels much further than the 10-frame one, yet the ball stops at x
        // 36, z -34, so the placing bounds hold it. After Done the camera sits 25 along x from the
        // ball (61 - 36) and the cue 17 along (53 - 36).
        More("drag 640 400 5 -5 100\n" + Done);
        Assert.Equal("(36, 20, -34)", At("manna(Clone)").ToString());
        Assert.Equal("(61, 30, -34)", At("Main Camera").ToString());
        Assert.Equal("(53, 20.8, -34)", At("danda").ToString());
        Assert.Equal(RigidbodyConstraints.None, Named("ball_5").GetComponent<Rigidbody>().constraints);
    }

    [Fact]
    public void A_sideways_drag_turns_camera_and_cue_round_the_ball()
    {
        Run(Done + "drag 640 500 10 0 10\n", TwoPlayers);
        Transform cam = Named("Main Camera").transform, cue = Named("danda").transform;
        Assert.InRange(cam.eulerAngles.y, 271, 300);
        Assert.Equal(cam.eulerAngles.y - 180, cue.eulerAngles.y, 3);
        Assert.Equal(25, Vector3.Distance(new Vector3(cam.position.x, 20, cam.position.z), At("manna(Clone)")), 3);
    }

    [Fact]
    public void Each_player_s_shots_wear_their_own_chalk_and_the_chalk_button_restores_it()
    {
        // Holding the power button at (1216, 736) for 25 frames charges the shot to 2.6, and 150
        // frames let it play out.
        string shot = "hold 1216 736 25\nframes 150\n";
        Run(Done + shot + Play("ball_1", "ball_1") + shot + Play("ball_2", "ball_2") + shot + Play("ball_3", "ball_3"), TwoPlayers);
        Assert.Equal(2.6f, Controllerr.variable, 3);
        // All three pots keep the turn, so player 1 took every shot: clevel1 fell from 3500, which
        // clevel2 still holds, to 2800.
        Assert.Equal((2800, 3500), (Controllerr.clevel1, Controllerr.clevel2));
        // Player 1 misses ball_4, then player 2 shoots once and misses ball_9, handing the turn
        // back. Player 2's one shot took 3500 to 3250, and the chalk button refills only player
        // 1's level.
        Assert.EndsWith("sound chalk\n", More(Play("ball_4") + shot + Play("ball_9") + "tap 65 740\n"));
        Assert.Equal((3500, 3250), (Controllerr.clevel1, Controllerr.clevel2));
    }

    [Fact]
    public void The_spin_pad_sets_the_bounciness_from_the_dot_which_starts_in_the_middle()
    {
        Run(Done + "tap 60 600\ndrag 640 400 0 -3 10\n" + Done, TwoPlayers);
        Assert.Equal((750 - 430 - 240) / 260f, Table.bounce.bounciness, 3);
        // Reopening the pad and closing it with no drag gives 0.5, so opening the pad puts the dot
        // back in the middle.
        More("tap 60 600\n" + Done);
        Assert.Equal(0.5f, Table.bounce.bounciness, 3);
    }

    [Fact]
    public void Own_balls_keep_the_turn_a_miss_passes_it_and_an_emptied_group_puts_its_player_on_the_8()
    {
        string run = Run(Done + Play("ball_9", "ball_9") + "show\n", TwoPlayers);
        // Player 1 potted a stripe first, so a p1p of 2 marks stripes and a p2p of 1 marks solids.
        Assert.Equal((2, 1), (Controllerr.p1p, Controllerr.p2p));
        Assert.Contains("texture (12,54,75,75) stripe[0]\ntexture (12,54,75,75) fade", run);
        Assert.True(Controllerr.player1);
        More(Play("ball_10", "ball_1"));
        Assert.False(Controllerr.player1);
        // Range(2, 6) gives balls 2 to 7. With ball_1 already down they empty the solids, and each
        // pot keeps player 2 at the table.
        string solids = string.Concat(Enumerable.Range(2, 6).Select(n => Play("ball_" + n, "ball_" + n)));
        run = More(solids + "show\n");
        Assert.True(Controllerr.p28 && !Controllerr.p18 && !Controllerr.player1);
        Assert.Contains("texture (717,54,75,75) queen", run);
        More(Play("ball_11"));   // on the 8, another ball first
        Assert.True(Controllerr.player1 && Controllerr.mset);
    }

    [Theory]
    [InlineData("", "ball_8")]                // before groups, the 8 first
    [InlineData("", null)]                    // nothing touched
    [InlineData("ball_9", "ball_1")]          // stripes shooting, a solid first
    public void A_foul_first_contact_passes_the_turn_with_ball_in_hand(string before, string first)
    {
        // Potting ball_9 first gives player 1 the stripes, which makes a solid first contact a
        // foul.
        string pre = before == "" ? "" : Play(before, before);
        string run = Run(Done + pre + Play(first) + "show\n", TwoPlayers);
        Assert.False(Controllerr.player1);
        Assert.True(Controllerr.mset);
        Assert.Contains("label (0,0,1280,100) Player2 BALL IN HAND", run);
        More("drag 640 400 5 0 400\n");
        Assert.Equal(-19, At("manna(Clone)").x, 3);
    }

    [Fact]
    public void A_foul_is_forgiven_when_an_own_ball_drops()
    {
        // Before groups are set, an 8 first is a foul, yet ball_3 dropping keeps player 1 shooting
        // without ball in hand.
        Run(Done + Play("ball_8", "ball_3"), TwoPlayers);
        Assert.True(Controllerr.player1 && !Controllerr.mset);
    }

    [Fact]
    public void A_potted_cue_ball_passes_the_turn_and_a_new_one_comes_after_1_s()
    {
        // The 45-frame check falls before the 1 s wait and the 55-frame one after it, so the ball
        // is first absent and then back.
        string run = Run(Done + "roll manna(Clone) 5 0 0\npot manna(Clone)\nframes 45\nwhere manna(Clone)\nframes 10\nshow\n", TwoPlayers);
        Assert.Contains("log MANNA GYAA\n", run);
        Assert.Contains("no object manna(Clone)", run);
        Assert.Contains("label (0,0,1280,100) Player2 BALL IN HAND", run);
        Assert.Equal("(44, 20, -18)", At("manna(Clone)").ToString());
    }

    [Theory]
    [InlineData("pot ball_9\npot manna(Clone)\n")]
    [InlineData("pot manna(Clone)\npot ball_9\n")]
    public void A_scratch_that_also_pots_an_own_ball_leaves_the_next_player_no_kept_turn(string pots)
    {
        // Player 1 misses and player 2 scratches while potting ball_9, so player 1 gets ball in
        // hand. After player 1's miss the turn must reach player 2, whichever order the two pots
        // came in.
        Run(Done + Play("ball_1") + "roll manna(Clone) 5 0 0\nhit manna(Clone) ball_9\n" + pots + "frames 60\n" + Done + Play("ball_1"), TwoPlayers);
        Assert.False(Controllerr.player1);
    }

    [Fact]
    public void A_shot_that_ends_within_2_s_leaves_the_camera_behind_the_cue_ball()
    {
        Run(Done + "hold 1216 736 25\nframes 21\n" + Play("ball_3") + "frames 60\n", TwoPlayers);
        Assert.Equal("(69, 30, -18)", At("Main Camera").ToString());
        Assert.Equal(new Vector3(15, 270, 0), Named("Main Camera").transform.eulerAngles);
    }

    [Theory]
    [InlineData(true, "Asha WINS")]
    [InlineData(false, "Ravi WINS")]
    public void The_8_wins_for_a_shooter_on_it_and_loses_otherwise(bool onThe8, string winner)
    {
        // Range(1, 7) gives balls 1 to 7, so player 1 has cleared the solids and is on the 8. With
        // none of them potted, the 8 drops early and Ravi wins.
        string solids = onThe8 ? string.Concat(Enumerable.Range(1, 7).Select(n => Play("ball_" + n, "ball_" + n))) : "";
        string run = Run(Done + solids + Play("ball_8", "ball_8") + "frames 20\nshow\ntap 760 500\n", TwoPlayers);
        Assert.Contains("label (0,340,1280,100) " + winner, run);
        Assert.Single(run.Split("Chartboost").Skip(1));
        Assert.EndsWith("sound hit_sound\nload Pool\n", run);
    }

    [Fact]
    public void The_time_challenge_clock_runs_from_04_00_and_clearing_the_table_wins()
    {
        string[] start = { "Pool", "0", "Asha", "Ravi" };
        string run = Run(Done + "show\n", start);
        Assert.Contains("label (1200,30,100,100) 15\nlabel (315,30,150,100) 04 : 00", run);
        string all = string.Concat(Enumerable.Range(1, 15).Select(n => Play("ball_" + n, "ball_" + n)));
        Assert.Contains("label (0,340,1280,100) YOU WIN", More(all + "show\n"));
        // Four minutes is 12000 frames at 0.02 s each, so 12100 frames runs the clock out, and the
        // end stops time.
        Assert.Contains("label (0,340,1280,100) TIME ENDS", Run(Done + "frames 12100\nshow\n", start));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void Escape_toggles_the_pause_and_time_as_the_buttons_do_with_an_ad_in_mode_0()
    {
        string run = Run(Done + "key Escape\nshow\nkey Escape\nshow\n", TwoPlayers);
        Assert.Contains("> key Escape\nsound hit_sound\n> show\ntexture (0,0,1280,800) dark\ntexture (512,212,256,256) gamepaused", run);
        // The third part holds what the second show printed once Escape had closed the pause, and
        // the score bar is back.
        Assert.Contains("texture (0,0,1280,136) score_bg", run.Split("> show")[2]);
        run = Run(Done + "tap 640 50\n", "Pool", "0", "Asha", "Ravi");
        Assert.Contains("log ad asked for: AdMob interstitial", run);
        Assert.Equal(0, Time.timeScale);
        More("tap 970 500\n");
        Assert.Equal(1, Time.timeScale);
        More("tap 640 50\nkey Escape\n");
        Assert.Equal(1, Time.timeScale);
        More("key Escape\n");
        Assert.Equal(0, Time.timeScale);
        // From the pause menu, 677 500 restarts Pool and 390 500 goes to the main menu. frames 2
        // and Done first set up the reloaded level.
        Assert.Contains("load Pool", More("tap 640 50\ntap 677 500\n"));
        Assert.Contains("load main_menu", More("frames 2\n" + Done + "tap 640 50\ntap 390 500\n"));
    }
}
