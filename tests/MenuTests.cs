/*
 * Drives the main menu with typed commands and checks the printed sounds, scene loads and GUI
 * lines, as well as the choices left in Global and main_menu. Each Run starts a fresh program
 * after the base constructor has cleared PlayerPrefs, so every pref begins unset.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void Start_plays_the_music_looping_with_the_pref_unset()
    {
        Assert.Contains("sound bg_music (looping)", Run(""));
    }

    [Fact]
    public void Practice_loads_Play_in_mode_0()
    {
        string run = Run("send main_menu PracticeMode\nframes 2\nshow\n");
        Assert.Contains("sound click_sound\nload Play", run);
        Assert.Contains("label (30,320,1280,100) Place CueBall", run);
        Assert.Equal(0, Global.mode);
        Assert.Equal(0, main_menu.SpeedoState);
    }

    [Fact]
    public void Speedo_challenge_loads_Play_with_its_placing_label()
    {
        string run = Run("send main_menu SpeedoChallange\nframes 2\nshow\n");
        Assert.Contains("load Play", run);
        Assert.Equal(1, main_menu.SpeedoState);
        Assert.Contains("label (30,320,1280,100) Place 2 balls in 30 Sec", run);
    }

    [Fact]
    public void Two_players_pick_names_and_flags_then_play_in_mode_1()
    {
        string run = Run("send main_menu TwoPlayer\nframes 15\nsend main_menu OneNameNext\nsend main_menu IrePlayer\n"
            + "send main_menu opponentNext\nsend main_menu THiPlayer2\nshow\nsend main_menu VersusNext\nframes 2\n");
        Assert.Contains("texture (180,254,420,292) ire\ntexture (680,254,420,292) thi\nlabel (0,0,1280,800) VS\n"
            + "label (180,550,420,100) You\nlabel (680,550,420,100) OPPONENT", run);
        Assert.Contains("> send main_menu VersusNext\nload Play", run);
        Assert.Equal((6, 8, 1), (Global.p1, Global.p2, Global.mode));
        // With both names cleared, a run with no commands is enough to put the defaults You and
        // OPPONENT back.
        Global.name1 = Global.name2 = null;
        Run("");
        Assert.Equal(("You", "OPPONENT"), (Global.name1, Global.name2));
    }

    [Fact]
    public void Escape_asks_to_quit_No_goes_back_and_Yes_ends_the_run()
    {
        // The tap at 851 463 lies inside the no button (x 720 to 982, y 430 to 496). The tap at
        // 431 463 lies inside yes (x 300 to 562).
        string run = Run("key Escape\nshow\ntap 851 463\nshow\nkey Escape\ntap 431 463\nshow\n");
        // After No, the next show prints nothing before the next command, so the dialog has
        // closed.
        Assert.Contains("> show\ntexture (512,272,256,256) quit_bg\nbutton (300,430,262,66) yes\nbutton (720,430,262,66) no\n"
            + "> tap 851 463\nsound click_sound\n> show\n> key Escape", run);
        Assert.EndsWith("> tap 431 463\nquit\n", run);
    }
}
