/*
 * Covers the HP scene. The Dashu animation stores its elapsed seconds in ShanHaiGo row 2 Status
 * and counts presses in row 1 Status. Buttons leave for Collection or CameraGet after a short
 * delay, HPTian handles skin choice and purchase, and a repeated back press quits. Payment results
 * are fed in by invoking HPTian's callbacks through reflection with a result string. Database
 * values come back as text, so numbers are compared as the strings stored.
 */
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HPTests : GameTest
{
    /// <summary>
    /// 'u1234' matches the unionid in Profile, and the purchase log later shows it.
    /// </summary>
    void SignIn() { Exec("UPDATE ShanHaiGo SET Name = 'u1234' WHERE ID = '1'"); }

    static void Pay(string method, string result)
    {
        HPTian tian = Get<HPTian>("ButtonSkin");
        // Public and NonPublic together find the callback whatever its access; a wrong name makes
        // GetMethod return null and Invoke throw.
        typeof(HPTian).GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(tian, new object[] { result });
    }

    [Fact]
    public void DashuPlaysThroughThenAPressCountsFliesAndSnapsBack()
    {
        Load("HP");
        // At 5 s the Dashu button is still disabled on DaShu1, so the tap below counts nothing.
        Host.Run(5f);
        Assert.Equal("HP/DaShu1", Sprite("Dashu"));
        Assert.False(Get<Button>("Dashu").enabled);
        Host.Tap(Find("Dashu"));
        Assert.Equal("0", ShanHaiGo("Status", 1));
        // By 10.1 s it shows DaShu2 and takes presses.
        Host.Run(5.1f);
        Assert.Equal("HP/DaShu2", Sprite("Dashu"));
        Assert.True(Get<Button>("Dashu").enabled);
        Host.Tap(Find("Dashu"));
        // One press adds 1 to row 1, plays the sound and lifts the Dashu; within a second it is
        // back at y 0 on DaShu1.
        Assert.Equal("1", ShanHaiGo("Status", 1));
        Assert.Equal("1", Get<Text>("TextCount").text);
        AudioSource sound = Get<AudioSource>("Dashu");
        Assert.True(sound.isPlaying && !sound.mute);
        Assert.True(Find("Dashu").transform.position.y > 0);
        Host.Run(1f);
        Assert.Equal(0f, Find("Dashu").transform.position.y);
        Assert.Equal("HP/DaShu1", Sprite("Dashu"));
    }

    [Fact]
    public void DashuResumesAtTheStoredTime()
    {
        // A stored 9.5 resumes the animation at 9.5 s, so 0.6 s later it is past 10 s and shows
        // DaShu2.
        Exec("UPDATE ShanHaiGo SET Status = '9.5' WHERE ID = '2'");
        Load("HP");
        Host.Run(0.6f);
        Assert.Equal("HP/DaShu2", Sprite("Dashu"));
    }

    [Fact]
    public void DashuCountsOncePerAnimationAndIsMutedWithSoundEffectsOff()
    {
        Exec("UPDATE Start SET Sound = '0' WHERE ID = '2'");
        Exec("UPDATE ShanHaiGo SET Status = '10' WHERE ID = '2'");
        Load("HP");
        Host.Tap(Find("Dashu"));
        Host.Tap(Find("Dashu"));
        // Starting at 10 s, two taps within the same animation count only once.
        Assert.Equal("1", ShanHaiGo("Status", 1));
        Assert.True(Get<AudioSource>("Dashu").mute);
    }

    [Fact]
    public void CollectionButtonSavesProgressAndLoadsCollection()
    {
        Load("HP");
        Host.Run(2f);
        Host.PointerDown(Find("ButtonCollection"));
        Host.Frame();
        // PointerDown alone saves the elapsed time, about 2 s plus one frame. It is parsed
        // invariantly because the stored value uses a dot.
        Assert.InRange(float.Parse(ShanHaiGo("Status", 2), CultureInfo.InvariantCulture), 1.9f, 2.2f);
        Host.PointerUp(Find("ButtonCollection"));
        // The scene changes 0.3 to 0.4 s after release, while the Get button below takes 0.2 to
        // 0.3 s.
        Host.Run(0.3f);
        Assert.Equal("HP", Host.CurrentScene);
        Host.Run(0.1f);
        Assert.Equal("Collection", Host.CurrentScene);
    }

    [Fact]
    public void GetButtonLoadsTheCamera()
    {
        Load("HP");
        Host.PointerDown(Find("ButtonGet"));
        Host.PointerUp(Find("ButtonGet"));
        Host.Run(0.2f);
        Assert.Equal("HP", Host.CurrentScene);
        Host.Run(0.1f);
        Assert.Equal("CameraGet", Host.CurrentScene);
    }

    [Fact]
    public void SkinsShowTheirStateAndAnOwnedSkinGoesInUse()
    {
        // One in row 2 owns the boy skin, and '2' in row 3 puts it in use. After row 1 is set to
        // '1', tapping Girl writes '1' into row 3.
        Exec("UPDATE ShanHaiGo SET One = '1' WHERE ID = '2'");
        Exec("UPDATE ShanHaiGo SET One = '2' WHERE ID = '3'");
        Load("HP");
        Host.Tap(Find("ButtonSkin"));
        Assert.True(Find("PanelZhao").activeSelf);
        Assert.False(Find("PanelCollection").activeSelf);
        Assert.Equal("HP/GrilLock", Sprite("ButtonGirl"));
        Assert.Equal("HP/BoyUse", Sprite("ButtonBoy"));
        Assert.True(Find("PanelBoy").activeSelf);
        Exec("UPDATE ShanHaiGo SET One = '1' WHERE ID = '1'");
        Host.Tap(Find("ButtonGirl"));
        Assert.Equal("1", ShanHaiGo("One", 3));
        Assert.Equal("HP/GrilUse", Sprite("ButtonGirl"));
        Assert.Equal("HP/BoyNotUse", Sprite("ButtonBoy"));
        Assert.True(Find("PanelGirl").activeSelf);
        Assert.False(Find("PanelBoy").activeSelf);
    }

    [Fact]
    public void LockedSkinStartsAPurchaseThatOnlyThePaymentCallbackCompletes()
    {
        NetworkTime();
        SignIn();
        Load("HP");
        Host.Tap(Find("ButtonSkin"));
        Host.Tap(Find("ButtonGirl"));
        // The tap only logs an unpaid intent, and a second of waiting still unlocks nothing.
        Assert.Contains("intentSecoendActivity(u1234, SN-29478, alipay): unpaid", log.ToString());
        Host.Run(1f);
        Assert.Equal("0", ShanHaiGo("One", 1));
        // A result of "1" unlocks the skin, puts it in use, and writes the current year and hour
        // into Status rows 11 and 14.
        Pay("OnPay", "1");
        Assert.Equal("1", ShanHaiGo("One", 1));
        Assert.Equal("1", ShanHaiGo("One", 3));
        Assert.Equal(DateTime.Now.Year.ToString(), ShanHaiGo("Status", 11));
        Assert.Equal(DateTime.Now.Hour.ToString(), ShanHaiGo("Status", 14));
        Assert.Equal("HP/GrilUse", Sprite("ButtonGirl"));
        Assert.True(Find("PanelGirl").activeSelf);
        Assert.False(Find("PanelZhao").activeSelf);
    }

    [Theory]
    [InlineData(false, "OnPay", "1")]
    [InlineData(true, "OnPay", "0")]
    [InlineData(true, "OnSubmit", "0")]
    public void NothingUnlocksWithoutSignInOrPayment(bool signedIn, string callback, string result)
    {
        if (signedIn) SignIn();
        Load("HP");
        Host.Tap(Find("ButtonSkin"));
        Host.Tap(Find("ButtonBoy"));
        // Without sign-in no intent is logged, and even a successful OnPay leaves both rows at
        // '0'.
        Assert.Equal(signedIn, log.ToString().Contains("intentSecoendActivity"));
        Pay(callback, result);
        Assert.Equal("0", ShanHaiGo("One", 2));
        Assert.Equal("0", ShanHaiGo("One", 3));
    }

    [Fact]
    public void TwoBackPressesWithinTwoSecondsQuit()
    {
        Load("HP");
        // The presses at 2.5 s and 5 s are 2.5 s apart, so neither quits; the third comes 1 s
        // after the second and quits.
        Host.Run(2.5f);
        Host.Key(KeyCode.Escape);
        Assert.False(Host.Quitting);
        Host.Run(2.5f);
        Host.Key(KeyCode.Escape);
        Assert.False(Host.Quitting);
        Host.Run(1f);
        Host.Key(KeyCode.Escape);
        Assert.True(Host.Quitting);
    }
}
