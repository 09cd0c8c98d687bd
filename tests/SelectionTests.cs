/*
 * Drives the running game through Play's scripted commands and checks menu paging, the level
 * browser, the daily video reward and the garage and world offers. Pages takes a snapshot of which
 * pages and arrows are active, so each step can be compared to an expected pattern. Reward points
 * HTTP_PROXY at a local listener to simulate a network that either answers or refuses. Each test
 * begins with Play.Start.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class SelectionTests
{
    /// <summary>
    /// Returns activeSelf for Menu1, Menu2, Menu3, next and back in that fixed order, which is the
    /// order of every expected array in these tests.
    /// </summary>
    static bool[] Pages()
    {
        return new[] { "Menu1", "Menu2", "Menu3", "next", "back" }.Select(n => Play.Find(n).activeSelf).ToArray();
    }

    [Fact]
    public void Next_and_back_move_between_the_pages_and_stay_within_them()
    {
        Play.Start();
        Play.Do("send MainMenu btnPlay", "wait 0.1", "send UNI move 2");
        // On the first page, move 2 changes nothing: Menu1 stays shown with only next active, so
        // paging back stops at the start.
        Assert.Equal(new[] { true, false, false, true, false }, Pages());
        Play.Do("send UNI move 1");
        Assert.Equal(new[] { false, true, false, true, true }, Pages());
        Play.Do("send UNI move 1");
        // On Menu3 the next arrow is hidden, so the last page offers only back.
        Assert.Equal(new[] { false, false, true, false, true }, Pages());
        Play.Do("send UNI move 2");
        Assert.Equal(new[] { false, true, false, true, true }, Pages());
        // Escape leaves the menus and loads scene 0.
        Play.Do("key Escape", "wait 0.1");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void Coming_back_from_a_level_opens_the_level_list_at_that_level()
    {
        Play.Start();
        PlayerPrefs.SetInt("Level", 3);
        Play.ToLevels();
        // Two forward moves from Level 1 reach Level 3 before play loads scene 2.
        Play.Do("send Menu3 move 1", "send Menu3 move 1", "send Menu3 play", "wait 1.5");
        Assert.Equal(2, Application.loadedLevel);
        Play.Do("key Escape 0.1", "wait 0.1");
        // After Escape the list reopens on Menu3, showing the level just left rather than Level 1.
        Assert.True(Play.Find("Menu3").activeSelf);
        Assert.Equal("Level 3", Play.Text("lvlx"));
    }

    static void Reward(bool connected)
    {
        // Port 0 lets the OS pick a free port, which is read back from LocalEndpoint to build the
        // proxy address.
        TcpListener server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        Environment.SetEnvironmentVariable("HTTP_PROXY", "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
        // When not connected, the listener is stopped at once, so a request sent through the proxy
        // is refused.
        if (connected)
        {
            // Accepts a single connection on a background task, reads up to 4096 bytes of the
            // request without parsing it, and answers with a minimal 200 response whose body is
            // ok.
            Task.Run(() =>
            {
                using (TcpClient client = server.AcceptTcpClient())
                {
                    client.GetStream().Read(new byte[4096], 0, 4096);
                    byte[] page = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok");
                    client.GetStream().Write(page, 0, page.Length);
                }
                server.Stop();
            });
        }
        else server.Stop();
        // The ad button is pressed only after the proxy is in place.
        Play.Do("send UNI adButton", "wait 0.1");
    }

    [Fact]
    public void Daily_video_reward_is_given_once_a_day_with_a_connection_only()
    {
        Play.Start();
        Play.Do("send MainMenu btnPlay", "wait 0.1");
        // With no answering server no coins are given and the button stays visible.
        Reward(false);
        Assert.Equal(0, PlayerPrefs.GetInt("cns"));
        Assert.True(Play.Find("adButton").activeSelf);

        // A successful reply adds 200 coins and hides the button, and it stays hidden after
        // leaving and reopening the menu.
        Reward(true);
        Assert.Equal(200, PlayerPrefs.GetInt("cns"));
        Assert.False(Play.Find("adButton").activeSelf);
        Play.Do("key Escape 0.1", "wait 0.1", "send MainMenu btnPlay", "wait 0.1");
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(Play.Find("adButton").activeSelf);
    }

    [Fact]
    public void Level_browser_shows_levels_with_locks_and_plays_only_unlocked_ones()
    {
        Play.Start();
        Play.ToLevels();
        Play.Do("wait 0.1");
        Assert.Equal("CAR1(Clone)", Play.Find("CAR_UNI").transform.GetChild(0).name);
        Assert.Equal(1, GameManager.Instance.CAR_COLOR.r);
        Assert.Equal("Level 1", Play.Text("lvlx"));
        Assert.StartsWith("DRIVE TO FUEL STATION", Play.Text("story Menu3"));
        Assert.False(Play.Find("LOCK").activeSelf);

        Play.Do("send Menu3 move 1");
        Assert.Equal("Level 2", Play.Text("lvlx"));
        Assert.StartsWith("PARK THE CAR IN THE SERVICE", Play.Text("story Menu3"));
        // The scn sprite id is the level number minus one: Level 2 shows sprite 1 and Level 8
        // shows sprite 7.
        Assert.Equal(1, Play.Get<tk2dSprite>("scn").spriteId);
        Assert.True(Play.Find("LOCK").activeSelf);
        int shown = TsAdsManager.interstitial.Shown;
        // Play on the locked Level 2 stays in scene 1 and leaves the interstitial count unchanged.
        Play.Do("send Menu3 play", "wait 1");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(shown, TsAdsManager.interstitial.Shown);

        Play.Do("send Menu3 move 2", "send Menu3 move 2");
        Assert.Equal("Level 1", Play.Text("lvlx"));
        // Even with play sent twice only one interstitial is counted; scene 2 loads and
        // levelConditions becomes 1.
        Play.Do("send Menu3 play", "send Menu3 play", "wait 1");
        Assert.Equal(1, PlayerPrefs.GetInt("levelConditions"));
        Assert.Equal(shown + 1, TsAdsManager.interstitial.Shown);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void Level_browser_stops_at_level_8()
    {
        Play.Start();
        Play.ToLevels();
        // Nine forward moves from Level 1 would go past Level 10, but the browser stops at Level
        // 8.
        for (int i = 0; i < 9; i++) Play.Do("send Menu3 move 1");
        Assert.Equal("Level 8", Play.Text("lvlx"));
        Assert.Equal(7, Play.Get<tk2dSprite>("scn").spriteId);
    }

    [Fact]
    public void Garage_offer_closes_and_opens_the_garage_with_jet_ski_2_on_sale()
    {
        Play.Start();
        Play.Do("send MainMenu playa___");
        Play.ToLevels();
        Play.Do("send Menu3 b_notNow", "wait 0.3");
        // Not now shrinks panel_bound to zero horizontal scale, compared to three decimal places.
        Assert.Equal(0, Play.Find("panel_bound").transform.localScale.x, 3);
        Play.Do("send Menu3 b_garage", "wait 1");
        Assert.Equal(new[] { false, true, false, true, true }, Pages());
        Assert.Equal(2, panel_purchase.jetski);
        Assert.False(panel_purchase.world);
        Assert.Contains("1000 coins", Play.Text("purchase text"));
        Assert.Equal(0, Play.Find("panel_purchase").transform.localPosition.y, 3);
    }

    [Fact]
    public void World_choice_opens_the_level_list_and_a_locked_world_2_is_offered()
    {
        Play.Start();
        Play.Do("send MainMenu playa___");
        Play.ToLevels();
        // Awake1 is called directly to rerun the world setup after the level list is open.
        Play.Get<control_worlds>("Menu3").Awake1();
        Assert.True(Play.Find("world lock").activeSelf && Play.Find("world purchase").activeSelf);
        Assert.False(Play.Get<tk2dButton>("world2").enabled);
        Assert.Equal(2500, panel_purchase.cash);
        Assert.True(panel_purchase.world);
        // Exactly the 2500 price is granted, so the purchase succeeds and leaves nothing over.
        PlayerPrefs.SetInt("cns", 2500);
        Play.Do("send panel_purchase yes");
        Assert.False(Play.Find("world lock").activeSelf);
        Assert.True(Play.Get<tk2dButton>("world2").enabled);

        Play.Do("send Menu3 wo2");
        Assert.Equal(2, GameManager.Instance.World_no);
        Assert.True(Play.Find("Menu4").activeSelf);
        Assert.False(Play.Find("Menu3").activeSelf);
        Assert.Equal("Level 1", Play.Text("lvlx"));
    }
}
