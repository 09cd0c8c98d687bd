/*
 * Checks buying jet ski 2 in the garage at its 1000-coin price, refused with 900 coins and
 * accepted with 1500.
 */
using UnityEngine;
using Xunit;

public class ShopTests
{
    [Fact]
    public void Buying_a_jet_ski_takes_the_price_and_unlocks_it_only_with_enough_coins()
    {
        Play.Start();
        Play.Do("send MainMenu playa___");
        prefs1 prefs = new prefs1();
        // A fresh prefs1 reports check_world2 as true and jet ski 5 as locked, but jet ski 1 as
        // not locked.
        Assert.True(prefs.check_world2());
        Assert.False(prefs.check_jetski_locked(1));
        Assert.True(prefs.check_jetski_locked(5));
        Play.ToLevels();
        Play.Do("send Menu3 b_garage", "wait 1");
        Assert.True(Play.Find("jet lock").activeSelf);

        // 900 is below the 1000 price, so the no funds notice shows, goes away within 1.6 s, and
        // jet ski 2 stays locked.
        PlayerPrefs.SetInt("cns", 900);
        Play.Do("send panel_purchase yes");
        Assert.True(Play.Find("no funds").activeSelf);
        Play.Do("wait 1.6");
        Assert.False(Play.Find("no funds").activeSelf);
        Assert.True(prefs.check_jetski_locked(2));
        Play.Do("send panel_purchase no", "wait 1");
        Assert.Equal(15, Play.Find("panel_purchase").transform.localPosition.y, 3);

        // 1500 minus 1000 leaves 500, shown in both the saved coins and the coins label.
        PlayerPrefs.SetInt("cns", 1500);
        Play.Do("send panel_purchase yes", "wait 1");
        Assert.Equal(500, PlayerPrefs.GetInt("cns"));
        Assert.Equal("500", Play.Text("coins"));
        Assert.False(prefs.check_jetski_locked(2));
        Assert.False(Play.Find("jet lock").activeSelf);
    }
}
