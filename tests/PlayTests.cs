using System;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
    static Vector3 Player => Find("player").transform.position;

    static PlayerMovementManager P => Find<PlayerMovementManager>("player");

    static string Text(string name) => Find<TextMeshProUGUI>(name).text;

    [Fact]
    public void Keys_and_buttons_move_the_player_one_cell_with_an_echo_and_a_tap()
    {
        Play("Linear");
        Assert.Contains("sound: player 0", Output("key RightArrow"));
        Assert.Equal(new Vector3(1, 0.5f, 0), Player);
        Assert.Equal(new Vector3(0, 0.5f, 0), Active("echo").Single().transform.position);
        Run("click onU");
        Assert.Equal(new Vector3(1, 0.5f, 1), Player);
        Run("click onL", "click onD");
        Assert.Equal(new Vector3(0, 0.5f, 0), Player);
    }

    [Fact]
    public void Player_stops_at_0_and_at_MaxMovement()
    {
        Play("Linear");
        Run("key LeftArrow", "key DownArrow", "click onL", "click onD");
        Assert.Equal(new Vector3(0, 0.5f, 0), Player);
        // With the first round's MaxMovement the player reaches only 1 on each axis, so the second
        // press, onU and onR do nothing.
        Run("key RightArrow", "key RightArrow", "key UpArrow", "click onU", "click onR");
        Assert.Equal(new Vector3(1, 0.5f, 1), Player);
    }

    [Fact]
    public void Swipe_moves_the_player_in_the_drag_main_direction_and_hides_the_hints()
    {
        Play("Linear", 2);
        Assert.True(Find("fingure").activeInHierarchy);
        // dx 300 beats dy 50, so the drag counts as right; the next swipe has dy 400 against dx 20
        // and counts as up.
        Run("swipe 100 100 400 150");
        Assert.Equal(new Vector3(1, 0.5f, 0), Player);
        Assert.False(Find("fingure").activeInHierarchy || Find("arrows").activeInHierarchy);
        Run("swipe 300 100 320 500");
        Assert.Equal(new Vector3(1, 0.5f, 1), Player);
        // A tap pressed and released between two frames.
        Input.Press(KeyCode.Mouse0);
        Input.Release(KeyCode.Mouse0);
        Assert.DoesNotContain("error", Output("wait 0.02"));
        Assert.Equal(new Vector3(1, 0.5f, 1), Player);
    }

    [Fact]
    public void Random_mode_adds_a_ring_each_round_and_widens_the_range()
    {
        Play("Trap_Game");
        OutOfReach();
        Run("wait 0.1");
        // The first round is a 2x2 grid; tiles at 1,1 are active but not yet grown at 0.1 s.
        Assert.Equal(4, Active("tile").Count);
        Assert.Equal(4, Active("spike").Count);
        Assert.True(At("tile", 0, 0).transform.localScale.x > 0);
        Assert.Equal(0, At("tile", 1, 1).transform.localScale.x);
        At("spike", 0, 0);
        Run("wait 20");
        // At 20 s the second round makes it 3x3 and allows moves up to 2.
        Assert.Equal(9, Active("tile").Count);
        Assert.Equal(9, Active("spike").Count);
        Assert.Equal(2, P.MaxMovement);
        Assert.Equal(1, Find<CamManager>("cam").idx);
        Assert.Contains(Active("spike"), s => s.GetComponent<SpikeAnimation>().isPlaying);
    }

    [Fact]
    public void Spike_patterns_fire_between_min_and_max_traps()
    {
        // Patterns are random, so many runs are needed to check the 1 to 3 range.
        for (int i = 0; i < 30; i++)
        {
            Play("Trap_Game");
            OutOfReach();
            Run("wait 3.1");
            Assert.InRange(Active("spike").Count(s => s.GetComponent<SpikeAnimation>().isPlaying), 1, 3);
        }
        Play("Trap_Game");
        OutOfReach();
        Run("wait 0.1");
        Find<SpikesManager>("SPIKES").setValues(4, 5, 5, 3, 1);
        Run("wait 3");
        Assert.Equal(4, Active("spike").Count(s => s.GetComponent<SpikeAnimation>().isPlaying));
    }

    [Fact]
    public void Random_mode_turns_hard_after_150_seconds()
    {
        Play("Trap_Game");
        OutOfReach();
        // Just before 150 s min is still 18; the hard mode raises it right after.
        Run("wait 149");
        SpikesManager sm = Find<SpikesManager>("SPIKES");
        Assert.Equal(18, sm.min);
        Run("wait 2");
        Assert.InRange(sm.min, 20, 21);
        Assert.InRange(sm.max, 23, 24);
        Assert.InRange(sm.waitTime, 1, 1.5f);
    }

    [Fact]
    public void Spike_charges_blinking_its_tile_then_rises_and_kills()
    {
        Play("Trap_Game");
        // A long dying time leaves room for a second hit before game over.
        P.dieingTime = 5;
        Run("wait 1");
        Renderer tile = At("tile", 0, 0).GetComponent<Renderer>();
        Color start = tile.sharedMaterial.color;
        At("spike", 0, 0).GetComponent<SpikeAnimation>().play = true;
        // At 0.8 s the tile already blinks but the spike has not risen; by 2.0 s it has, killing
        // the player still on cell 0,0.
        Run("wait 0.8");
        Assert.NotEqual(start, tile.sharedMaterial.color);
        Assert.False(P.isDie);
        Run("wait 1.2");
        Assert.True(P.isDie);
        // A second hit while dying leaves the game over where it was.
        Run("wait 0.3");
        At("spike", 0, 0).GetComponent<SpikeAnimation>().play = true;
        // dieingTime 5 runs from the first hit; 0.3 + 5.3 s passes it, so the panel proves the
        // second hit did not restart it.
        Run("wait 5.3");
        Assert.True(Find("pan_gameover").activeSelf);
    }

    [Fact]
    public void Linear_follow_trap_kills_a_player_who_stands_still_after_startTime()
    {
        Play("Linear");
        Run("wait 4.9");
        Assert.DoesNotContain(Active("spike"), s => s.GetComponent<SpikeAnimation>().isPlaying);
        Run("wait 4");
        Assert.True(Find("pan_gameover").activeSelf);
        Assert.False(Find("player").activeSelf);
    }

    [Fact]
    public void Linear_mode_grows_the_grid_and_the_follow_trap_by_rounds()
    {
        Play("Linear");
        OutOfReach();
        Run("wait 30.5");
        // At 30.5 s Linear is 4x4 with moves up to 3.
        Assert.Equal(16, Active("tile").Count);
        Assert.Equal(3, P.MaxMovement);
        Assert.Equal(2f, Find("t_follow").transform.localScale.x);
        Assert.True(Find("t_h_left").activeSelf && Find("t_h_right").activeSelf);
        Assert.False(Find("t_v_up").activeSelf);
    }

    [Fact]
    public void Coin_gives_its_whole_seconds_left_at_least_1_and_vanishes_in_time()
    {
        Play("Linear");
        // Off the grid, where no coin drops, so that only the coins put on its cell are picked up.
        Find("player").transform.position = new Vector3(-3, 0.5f, -3);
        // A coin pays its whole seconds left but never less than 1: 2.7 s gives 2 and 0.4 s gives
        // 1.
        foreach (var (t, gain) in new[] { (2.7f, 2), (0.4f, 1) })
        {
            GameObject picked = WaitForCoin();
            // Cleared so that only this pickup is counted.
            P.coins = 0;
            picked.GetComponent<coin>().t = t;
            picked.transform.position = Player;
            Run("wait 0.02");
            Assert.Equal(gain, P.coins);
            Assert.Equal("Coin(s)\n+" + gain, Text("message"));
            Assert.DoesNotContain(picked, Engine.Objects);
        }
        Run("wait 2.1");
        Assert.True(Find<TextMeshProUGUI>("message").color.a <= 0);
        GameObject c = WaitForCoin();
        Assert.Equal(0.5f, c.transform.position.y);
        Assert.InRange(c.transform.position.x, 0, 1);
        Assert.InRange(c.GetComponent<coin>().totalTime, 1, 5);
        Run("wait " + c.GetComponent<coin>().t, "wait 0.3");
        Assert.DoesNotContain(c, Engine.Objects);
    }

    [Fact]
    public void Pause_stops_time_resume_goes_on_and_home_ends_the_run()
    {
        Play("Trap_Game");
        OutOfReach();
        Run("wait 2.5", "key Escape");
        Assert.True(Find("pan_pause").activeSelf);
        string shown = Text("txt");
        Run("wait 2");
        Assert.Equal(shown, Text("txt"));
        Run("click onResume", "wait 1");
        Assert.NotEqual(shown, Text("txt"));
        Assert.False(Find("pan_pause").activeSelf);
        Run("suspend");
        Assert.True(Find("pan_pause").activeSelf);
        Run("click onPauseHome", "wait 0.1");
        Assert.True(Find("pan_gameover").activeSelf);
        // Only running time counts: 2.5 s before the pause plus 1 s after resume is 3.5 s, shown
        // as 3.
        Assert.Equal("SCORE : 3", Text("txt_score"));
    }

    [Fact]
    public void Game_over_keeps_the_high_score_until_beaten_and_pays_one_per_10_s_plus_coins()
    {
        void GameOver(string scene, string best, int score, string seconds, int coins)
        {
            Play(scene);
            PlayerPrefs.SetInt(best, score);
            OutOfReach();
            Run("wait " + seconds);
            P.coins = coins;
            Run("click onPause", "click onPauseHome", "wait 0.1");
        }
        // 25.5 s scores 25, paying 25 / 10 = 2 plus 3 coins = +5, while the stored 1000 stays the
        // high score.
        GameOver("Trap_Game", "rHScore", 1000, "25.5", 3);
        Assert.Equal("+5", Text("txt_money"));
        Assert.Equal("HIGH SCORE : 1000", Text("txt_h_Score"));
        Assert.Equal(25, PlayerPrefs.GetInt("rScore"));
        Run("click onGameOverHome", "wait 0.1");
        Assert.Equal(5, PlayerPrefs.GetInt("money"));
        // Play resets nothing here: 12.5 s beats the stored 3, so 12 becomes the best, and money
        // reads 3, one for the 12 s plus 2 coins.
        GameOver("Linear", "lHScore", 3, "12.5", 2);
        Assert.Equal("HIGH SCORE : 12", Text("txt_h_Score"));
        Assert.Equal(12, PlayerPrefs.GetInt("lHScore"));
        Assert.Contains("scene: Linear", Output("click onRestart"));
        Assert.Equal(3, PlayerPrefs.GetInt("money"));
    }

    [Fact]
    public void Camera_follows_the_round_view_and_circles_the_grid_after_death()
    {
        Play("Trap_Game");
        OutOfReach();
        Run("wait 21");
        Vector3 view = Find("cam_pos").transform.GetChild(1).position;
        Transform cam = Find("cam").transform;
        Near(view, cam.position);
        Run("click onPause", "click onPauseHome", "wait 2");
        Vector3 pivot = new Vector3(1, cam.position.y, 1);
        Assert.True((cam.position - view).magnitude > 1);
        // After death the camera circles the grid centre at 1,1 at the same radius it had on the
        // round view.
        Assert.Equal((view - pivot).magnitude, (cam.position - pivot).magnitude, 2);
    }

    [Fact]
    public void Echo_fades_and_leaves_a_ripple_where_it_meets_a_spike()
    {
        Play("Trap_Game");
        Run("wait 1");
        SpikeAnimation spike = At("spike", 0, 0).GetComponent<SpikeAnimation>();
        // A short generating time makes the spike rise while the echo left at 0,0 still fades
        // there.
        spike.genratingTime = 0.1f;
        spike.play = true;
        Run("key RightArrow", "wait 0.4");
        Assert.True(Active("echo").Single().GetComponent<Renderer>().sharedMaterial.color.a < 1);
        Assert.NotEmpty(Active("sub_echo"));
        Run("wait 1");
        Assert.Empty(Active("echo"));
    }

    [Fact]
    public void Rotation_spins_a_coin_about_its_axis()
    {
        Play("Linear");
        OutOfReach();
        Find("coin").transform.rotation = Quaternion.Euler(0, 30, 0);
        Transform c = WaitForCoin().transform;
        float y = c.rotation.eulerAngles.y;
        Run("wait 0.5");
        // Adding 360 before the modulo keeps the angle difference positive across the 0/360 wrap;
        // 45 in 0.5 s is 90 degrees a second.
        Assert.Equal(45, (c.rotation.eulerAngles.y - y + 360) % 360, 1);
        Assert.Equal(0, c.rotation.eulerAngles.x, 1);
        c.GetComponent<Rotation>().isReset = true;
        Run("wait 0.1");
        // Reset brings the coin back to the 30 degrees set above.
        Near(new Vector3(0, 30, 0), c.rotation.eulerAngles);
    }
}
