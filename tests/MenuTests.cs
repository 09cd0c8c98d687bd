/*
 * Drives the main menu scene from Play.Start by sending button names to its objects and advancing
 * time. It checks the exit dialog, the loaded level, the URL and quit records kept by the
 * Application stub, the menu animations, the music object that outlives scene changes, and the ads
 * set-up. The ads checks read the static banner, interstitial and cache state that the ads manager
 * leaves behind.
 */
using System.Linq;
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests
{
    [Fact]
    public void Main_menu_buttons_and_the_exit_dialog()
    {
        Play.Start();
        // Escape opens the exit dialog, and while it is up Play and Rate do nothing: the dialog
        // sits at y 0, no level loads and no URL is opened.
        Play.Do("key Escape", "wait 1.6", "send MainMenu btnPlay", "send MainMenu btnRate", "wait 0.1");
        Assert.Equal(0, Play.Find("Dialog").transform.position.y, 3);
        Assert.Equal(0, Application.loadedLevel);
        Assert.Null(Application.OpenedURL);

        // No moves the dialog back to y -6 within 1.4 s. After that, Rate opens the store page,
        // Fun the developer page, Yes sets QuitCalled and Play loads level 1.
        Play.Do("send MainMenu btnNo", "wait 1.4", "send MainMenu btnRate");
        Assert.Equal(-6, Play.Find("Dialog").transform.position.y, 3);
        Assert.Equal("market://details?id=com.example.parking", Application.OpenedURL);
        Play.Do("send MainMenu btnFun");
        Assert.StartsWith("https://play.google.com/store/apps/developer?id=", Application.OpenedURL);
        Play.Do("send MainMenu btnYes");
        Assert.True(Application.QuitCalled);
        Play.Do("send MainMenu btnPlay", "wait 0.1");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void Main_menu_cycles_camera_positions_and_backgrounds()
    {
        Play.Start();
        Transform positions = Play.Find("POSSS").transform;
        // Waits add up: at 4.5 s the second of three camera positions is active, and by 12.5 s the
        // first is active again. By 24 s the top background is sprite 1 and the bottom one is at
        // least 1.
        Play.Do("wait 4.5");
        Assert.Equal(new[] { false, true, false }, positions.Cast<Transform>().Select(t => t.gameObject.activeSelf));
        Play.Do("wait 8");
        Assert.True(positions.GetChild(0).gameObject.activeSelf);
        Play.Do("wait 11.5");
        Assert.Equal(1, Play.Get<tk2dSprite>("top").spriteId);
        Assert.True(Play.Get<tk2dSprite>("bot").spriteId >= 1);
    }

    [Fact]
    public void Menu_music_survives_a_scene_change_and_a_second_copy_removes_itself()
    {
        Play.Start();
        GameObject music = GameObject.Find("music");
        // The music object found in the menu still exists in level 1. Back in the menu the new
        // copy removes itself, so the original stays the only object named music.
        Play.Do("send MainMenu btnPlay", "wait 0.1");
        Assert.True(music);
        Play.Do("key Escape", "wait 0.1");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Same(music, Engine.Objects.Single(o => o.name == "music"));
    }

    [Fact]
    public void Menu_effects_pulse_swing_and_blink()
    {
        Play.Start();
        Transform arrow = Play.Find("arrow").transform, button = Play.Find("button").transform;
        float arrowMin = 1, angleMin = 0, angleMax = 0;
        bool hidden = false, shown = false;
        // 240 frames of 1/60 s cover 4 s. Clamping each value against the running bound keeps the
        // lowest arrow scale and the lowest and highest button angle, with angles over 180 taken
        // as negative. The arrow dips to 0.98 and ends near 1, the button swings between -5 and 5
        // degrees, and the blink sprite is seen both fully hidden and fully shown.
        for (int i = 0; i < 240; i++)
        {
            Engine.Frame(1f / 60);
            float z = button.eulerAngles.z > 180 ? button.eulerAngles.z - 360 : button.eulerAngles.z;
            arrowMin = Mathf.Clamp(arrow.localScale.x, 0, arrowMin);
            angleMin = Mathf.Clamp(z, -90, angleMin);
            angleMax = Mathf.Clamp(z, angleMax, 90);
            hidden |= Play.Get<tk2dSprite>("blink").color.a == 0;
            shown |= Play.Get<tk2dSprite>("blink").color.a == 1;
        }
        Assert.Equal(0.98f, arrowMin, 3);
        Assert.Equal(1, arrow.localScale.x, 1);
        Assert.Equal(-5, angleMin, 1);
        Assert.Equal(5, angleMax, 1);
        Assert.True(hidden && shown);
    }

    [Fact]
    public void Ads_are_set_up_on_the_first_start_only()
    {
        // Clearing Chartboost.Cached lets its requests be counted. The first start sets up a
        // visible bottom banner that is not child-directed, the sample interstitial and Unity Ads
        // ids, and exactly one cache request.
        Chartboost.Cached.Clear();
        Play.Start();
        BannerView banner = TsAdsManager.banner;
        Assert.Equal("sample-banner-id", banner.AdUnitId);
        Assert.Equal(AdPosition.Bottom, banner.Position);
        Assert.True(banner.Visible);
        Assert.False(banner.Request.ChildDirected);
        Assert.Equal("sample-interstitial-id", TsAdsManager.interstitial.AdUnitId);
        Assert.Equal("sample-unity-id", Advertisement.GameId);
        Assert.Single(Chartboost.Cached);
        // Going to level 1 and back to the menu keeps the same banner object and adds no cache
        // request.
        Play.Do("send MainMenu btnPlay", "wait 0.1", "key Escape", "wait 0.1");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Same(banner, TsAdsManager.banner);
        Assert.Single(Chartboost.Cached);

        // With FirstTimeFlag cleared, a new manager set for a 2D game, a top banner and another
        // account sets up again within one frame. This gives a top banner and child-directed
        // banner and interstitial requests, and LoadMoreFun then opens that account's publisher
        // search.
        TsAdsManager.FirstTimeFlag = false;
        TsAdsManager ads = new GameObject("ads 2D").AddComponent<TsAdsManager>();
        ads.GameGenre = GameType.Game2D;
        ads.BannerPosition = AMPosition.Top;
        ads.GameAccount = AccountName.GarleTec;
        Engine.Frame(1f / 60);
        Assert.Equal(AdPosition.Top, TsAdsManager.banner.Position);
        Assert.True(TsAdsManager.banner.Request.ChildDirected);
        Assert.True(TsAdsManager.interstitial.Request.ChildDirected);
        TsAdsManager.LoadMoreFun();
        Assert.Equal("market://search?q=pub:GarleTec", Application.OpenedURL);
    }
}
