/*
 * Runs level scenes end to end. Each test enters a level through Level.Play1, the player's route
 * from the main menu, or through Level.Load, for a given world and level. It then drives the scene
 * with the host's text commands through Play.Do and checks scene objects, PlayerPrefs keys and
 * Time values. The Finishes and Fails helpers call Level.Load for every case, so each case begins
 * from a fresh start.
 */
using System;
using UnityEngine;
using Xunit;

public class LevelTests
{
    [Fact]
    public void Points_reveal_the_next_point_and_the_end_point_passes_the_level_and_stops_the_timer()
    {
        Level.Play1();
        // Only point (1) is active at first; entering it must reveal point (2) within 0.1 s and
        // remove point (1) itself.
        Assert.False(Play.Find("point (2)").activeSelf);
        Play.Do("enter \"point (1)\" carCollider", "wait 0.1");
        Assert.True(Play.Find("point (2)").activeSelf);
        Assert.False(GameObject.Find("point (1)"));
        Play.Do("enter \"point (2)\" carCollider");
        // Both points count as rings, so two are collected before the end point is entered.
        Assert.Equal(2, GameManager.Instance.rings_collected);
        Assert.False(Level.Passed);
        Play.Do("enter pointEnd carCollider");
        Assert.True(Level.Passed);
        // The timer text is read right after passing and must be the same two seconds later, which
        // shows it stopped; passing level 1 also sets the Level pref to 2.
        string time = Play.Text("timer");
        Play.Do("wait 2");
        Assert.Equal(time, Play.Text("timer"));
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void Rings_coins_and_packages_are_counted()
    {
        Level.Play1();
        // packs_current is read before the run and checked relative to that value, so the test
        // holds whatever count the level starts with.
        int packages = Locations_move_script_with_packages.packs_current;
        Play.Do("enter ringTrigger carCollider", "enter coin carCollider", "enter package JETSKI", "enter coin JETSKI", "wait 0.1");
        // One ring trigger counts one ring and removes the ring object; the coin entries leave 5
        // in the cns pref, shown as "5" in the coins text, and the package adds one to
        // packs_current and is removed.
        Assert.Equal(1, GameManager.Instance.rings_collected);
        Assert.False(GameObject.Find("ring"));
        Assert.Equal(5, PlayerPrefs.GetInt("cns"));
        Assert.Equal("5", Play.Text("coins"));
        Assert.Equal(packages + 1, Locations_move_script_with_packages.packs_current);
        Assert.False(GameObject.Find("package"));
    }

    /// <summary>
    /// Loads the given world and level and sets the rings already collected. It then enters the
    /// finish with both the car and the jet ski colliders and returns whether the level shows as
    /// passed.
    /// </summary>
    static bool Finishes(int world, int level, int rings)
    {
        Level.Load(world, level);
        GameManager.Instance.rings_collected = rings;
        Play.Do("enter finish carCollider", "enter finish JETSKI");
        return Level.Passed;
    }

    [Fact]
    public void Finish_line_passes_with_the_rings_its_level_needs()
    {
        // Worked thresholds: world 1 level 1 fails with 5 rings and passes with 6, world 2 level 8
        // fails with 35 and passes with 36, and world 1 level 8 passes with none.
        Assert.False(Finishes(1, 1, 5));
        Assert.True(Finishes(1, 1, 6));
        Assert.False(Finishes(2, 8, 35));
        Assert.True(Finishes(2, 8, 36));
        Assert.True(Finishes(1, 8, 0));
    }

    /// <summary>
    /// Places the car at x, 0, 10 with the given yaw and waits 0.05 s for the parking bar to
    /// update. It returns the bar's clip rectangle, whose width is the fill.
    /// </summary>
    static Rect Park(float x, float yaw)
    {
        Play.Do("place PlayerCar " + x + " 0 10 " + yaw, "wait 0.05");
        return Play.Get<tk2dClippedSprite>("bar").ClipRect;
    }

    [Fact]
    public void Parking_fills_the_bar_by_heading_and_passes_inside_and_straight()
    {
        Level.Play1();
        Play.Do("enter parking carCollider");
        Assert.Equal(1, Play.Get<tk2dSprite>("BgBar").color.a);
        // At x 10 and yaw 4 the fill is 0.6, and one unit over, at x 11, it drops to 0.35. Yaw 184
        // and 356 give the same 0.6 as yaw 4, so facing either way and turning to either side
        // count alike. Yaw 30 empties the bar and yaw 1 fills it.
        Assert.Equal(0.6f, Park(10, 4).width, 3);
        Assert.Equal(0.35f, Park(11, 4).width, 3);
        Assert.Equal(0.6f, Park(10, 184).width, 3);
        Assert.Equal(0.6f, Park(10, 356).width, 3);
        Assert.Equal(0, Park(10, 30).width);
        Assert.Equal(1, Park(10, 1).width);
        // A full bar makes the car kinematic, but the level passes only after a further wait, here
        // 1.2 s.
        Assert.True(Play.Get<Rigidbody>("PlayerCar").isKinematic);
        Assert.False(Level.Passed);
        Play.Do("wait 1.2");
        Assert.True(Level.Passed);
    }

    [Fact]
    public void Level_never_unlocks_backwards_and_world_2_unlocks_its_own_levels()
    {
        // Level2 is set to 6 before level 3 is passed and stays 6, so a finish never lowers it.
        // After a fresh Load the same finish sets it to 4, one past the level played, while world
        // 1's Level pref reads 1.
        Level.Load(2, 3);
        PlayerPrefs.SetInt("Level2", 6);
        Play.Do("enter pointEnd carCollider");
        Assert.Equal(6, PlayerPrefs.GetInt("Level2"));
        Level.Load(2, 3);
        Play.Do("enter pointEnd carCollider");
        Assert.Equal(4, PlayerPrefs.GetInt("Level2"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
    }

    /// <summary>
    /// Loads world 1 level 1 and runs the given failure, then checks that the level failed and that
    /// reaching the end point can no longer pass it.
    /// </summary>
    static void Fails(Action play)
    {
        Level.Load(1, 1);
        play();
        Assert.True(Level.Failed);
        Play.Do("enter pointEnd carCollider");
        Assert.False(Level.Passed);
    }

    [Fact]
    public void Time_out_crashes_drowning_and_falling_off_fail_the_level()
    {
        // The three failures are the car hitting an obstacle, the under_wa collider touching water
        // and then an obstacle, and the drown col collider entering water.
        Fails(() => Play.Do("hit PlayerCar obstacle"));
        Fails(() => Play.Do("enter under_wa water", "enter under_wa obstacle"));
        Fails(() => Play.Do("enter \"drown col\" water"));
        // After drowning, the water collider is a trigger and Textdr shows sprite 0. 1.1 s later
        // the game is paused through timeScale 0 and AudioListener.pause, and Escape restores
        // timeScale 1 with "Level 1" in lvlx.
        Assert.True(Play.Get<BoxCollider>("water").isTrigger);
        Assert.Equal(0, Play.Get<tk2dSprite>("Textdr").spriteId);
        Play.Do("wait 1.1");
        Assert.Equal(0, Time.timeScale);
        Assert.True(AudioListener.pause);
        Play.Do("key Escape", "wait 0.1");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("Level 1", Play.Text("lvlx"));

        Level.Load(1, 1);
        // Raising the jet ski speed to 71 does not fail the level at once. It starts slow motion
        // at timeScale 0.3, with Camera1 shown and the rider no longer kinematic. 3 s later the
        // level fails, time runs at 1 again and Text_pat shows sprite 28.
        Play.Do("speed JETSKI 70", "wait 0.1", "speed JETSKI 71", "wait 0.1");
        Assert.False(Level.Failed);
        Assert.Equal(0.3f, Time.timeScale);
        Assert.True(Play.Find("Camera1").activeSelf);
        Assert.False(Play.Get<Rigidbody>("rider").isKinematic);
        Play.Do("wait 3");
        Assert.True(Level.Failed);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(28, Play.Get<tk2dSprite>("Text_pat").spriteId);
    }

    [Fact]
    public void Timer_counts_down_in_minutes_and_seconds_and_ends_a_second_early()
    {
        Level.Load(1, 1);
        // 125.5 s shows as 02:05, minutes and whole seconds with the fraction dropped. With 2 s
        // left the level has not failed after 0.95 s but has after 1.05 s, so it ends with about
        // one second remaining.
        Play.Get<timeManager>("0_GAME_CONTROLLER").LevelTime = 125.5f;
        Play.Do("wait 0.05");
        Assert.Equal("02:05", Play.Text("timer"));
        Play.Get<timeManager>("0_GAME_CONTROLLER").LevelTime = 2;
        Play.Do("wait 0.95");
        Assert.False(Level.Failed);
        Play.Do("wait 0.1");
        Assert.True(Level.Failed);
    }

    [Fact]
    public void Tunnel_lowers_the_level_camera_until_left()
    {
        Level.Load(1, 1);
        Transform cam = Play.Find("LevelCamera").transform;
        Play.Do("enter tunnel carCollider");
        // The level camera's local height is 0.6 while the car is in the tunnel and goes back to 2
        // once it leaves.
        Assert.Equal(0.6f, cam.localPosition.y, 3);
        Play.Do("leave tunnel carCollider");
        Assert.Equal(2, cam.localPosition.y, 3);
    }

    [Fact]
    public void Level_1_tags_grow_then_shrink_once()
    {
        Level.Play1();
        Transform tag = Play.Find("tag3").transform;
        // Waits add up: tag3 has grown to scale 1 by 4.2 s, has shrunk to 0 by 10.4 s and is still
        // 0 at 15.4 s, so the cycle does not repeat.
        Play.Do("wait 4.2");
        Assert.Equal(1, tag.localScale.x, 3);
        Play.Do("wait 6.2");
        Assert.Equal(0, tag.localScale.y, 3);
        Play.Do("wait 5");
        Assert.Equal(0, tag.localScale.z, 3);
    }

    [Fact]
    public void Orbit_camera_follows_mouse_movement_outside_the_blocked_square()
    {
        Level.Load(1, 1);
        Transform cam = Play.Find("OrbitCamera").transform;
        // The mouse command at 400, 400 turns the orbit camera to a heading of 30 degrees while
        // keeping it 10 units from the car. The two later mouse positions leave that heading
        // unchanged, because they fall in the square where the mouse is not followed.
        Play.Do("mouse 400 400 1 0", "wait 0.1");
        float heading = cam.eulerAngles.y;
        Assert.Equal(30, heading, 1);
        Assert.Equal(10, Vector3.Distance(cam.position, Play.Find("PlayerCar").transform.position), 3);
        Play.Do("mouse 717 247 1 0", "wait 0.1", "mouse 150 400 1 0", "wait 0.1");
        Assert.Equal(heading, cam.eulerAngles.y, 3);
    }
}
