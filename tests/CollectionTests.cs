/*
 * Exercises the Collection scene and a few HP buttons. It covers tiles built from the Count values
 * in the HP table, detail pages opened by a tile or by ShanHaiGo Status rows, the sound and share
 * popups, sharing as seen in the log, and press animations. Each test seeds the database with Exec
 * before Load, so the scene reads the seeded rows on its first frame. Free reads DataInfo.isCanKZ.
 * The popup tests expect it to be false while a popup is open and true once none is.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CollectionTests : GameTest
{
    /// <summary>
    /// Uses activeInHierarchy, so an object under a hidden parent counts as closed; the tests use
    /// activeSelf where only the object's own flag matters.
    /// </summary>
    static bool Open(string name) { return Find(name).activeInHierarchy; }

    static bool Free { get { return DataInfo.instance.isCanKZ; } }

    /// <summary>
    /// A nonzero count marks the monster as caught. Tile 3 with count 2 shows ShanHai/3, while the
    /// unseeded tile 4 shows Mosaic/4.
    /// </summary>
    void Caught(int id, int count) { Exec("UPDATE HP SET Count = '" + count + "' WHERE ID = '" + id + "'"); }

    /// A caught monster's detail page with the share button showing.
    void Detail()
    {
        Caught(3, 2);
        // Start row 3 set to '1' makes ButtonShare appear on the detail page, as the theory below
        // checks.
        Exec("UPDATE Start SET Sound = '1' WHERE ID = '3'");
        Load("Collection");
        Host.Tap(Find("Tile_3/Button"));
    }

    [Fact]
    public void TilesShowCaughtMonstersAndTheSavedSound()
    {
        Caught(3, 2);
        Exec("UPDATE Start SET Sound = '0' WHERE ID = '2'");
        Load("Collection");
        Assert.Equal("ShanHai/3", Sprite("Tile_3/Image"));
        Assert.Equal("2", Get<Text>("Tile_3/Count/TextCount").text);
        Assert.Equal("Mosaic/4", Sprite("Tile_4/Image"));
        AudioSource music = Get<AudioSource>("ButtonSound");
        // Start row 2 set to '0' turns only the sound effects off (YinxiaoOff); row 1 stays
        // untouched, so the music keeps playing unmuted.
        Assert.True(music.isPlaying && !music.mute);
        Assert.Equal("Common/MusicOn", Sprite("ButtonMusic"));
        Assert.Equal("Common/YinxiaoOff", Sprite("ButtonYinxiao"));
    }

    [Theory]
    [InlineData("1", true)]
    [InlineData("0", false)]
    public void CaughtTileOpensItsDetailAndTheShareButtonWithWechat(string wechat, bool share)
    {
        Caught(3, 2);
        Exec("UPDATE Start SET Sound = '" + wechat + "' WHERE ID = '3'");
        Load("Collection");
        // Tapping the uncaught tile 4 opens nothing and leaves the list showing.
        Host.Tap(Find("Tile_4/Button"));
        Assert.True(Open("PanelList"));
        Host.Tap(Find("Tile_3/Button"));
        Assert.True(Open("Detail3"));
        Assert.False(Open("PanelList"));
        Assert.Equal(share, Open("ButtonShare"));
    }

    [Fact]
    public void PendingDetailOpensOnEntryAndBackClearsIt()
    {
        // With row 6 at '1' and row 5 at '5', Detail5 opens between 0.3 and 0.4 s after load, and
        // Back writes '0' back into row 6.
        Exec("UPDATE ShanHaiGo SET Status = '1' WHERE ID = '6'");
        Exec("UPDATE ShanHaiGo SET Status = '5' WHERE ID = '5'");
        Load("Collection");
        Host.Run(0.3f);
        Assert.False(Open("Detail5"));
        Host.Run(0.1f);
        Assert.True(Open("Detail5"));
        Host.Tap(Find("ButtonBack"));
        Assert.False(Open("Detail5"));
        Assert.True(Open("PanelList"));
        Assert.Equal("0", ShanHaiGo("Status", 6));
    }

    [Fact]
    public void BackFromADetailShowsTheListThenLeavesForHP()
    {
        Detail();
        Host.Tap(Find("ButtonShare"));
        Host.Tap(Find("ButtonBack"));
        Assert.False(Open("Detail3"));
        Assert.True(Open("PanelList"));
        Assert.False(Find("ButtonShare").activeSelf);
        Assert.False(Find("PopupShare").activeSelf);
        // A second Back, on the list, leaves for HP only after more than 0.4 s.
        Host.Tap(Find("ButtonBack"));
        Host.Run(0.4f);
        Assert.Equal("Collection", Host.CurrentScene);
        Host.Run(0.1f);
        Assert.Equal("HP", Host.CurrentScene);
    }

    [Fact]
    public void SoundPopupTogglesAndSaves()
    {
        Load("Collection");
        Host.Tap(Find("ButtonSound"));
        Assert.True(Open("PopupSound"));
        Host.Tap(Find("ButtonMusic"));
        Assert.Equal("Common/MusicOff", Sprite("ButtonMusic"));
        Assert.True(Get<AudioSource>("ButtonSound").mute);
        // Turning music off writes '0' into Start row 1; turning sound effects off later writes
        // row 2.
        Assert.Equal("0", Db("SELECT Sound FROM Start WHERE ID = '1'"));
        // The popup closes itself within 0.25 s of a toggle, and a touch with nothing open keeps
        // Free true.
        Host.Run(0.25f);
        Assert.False(Open("PopupSound"));
        Assert.True(Free);
        Host.Touch(500, 1600);
        Assert.True(Free);
        Host.Tap(Find("ButtonSound"));
        Assert.True(Open("PopupSound"));
        Host.Tap(Find("ButtonYinxiao"));
        Assert.Equal("Common/YinxiaoOff", Sprite("ButtonYinxiao"));
        Assert.Equal("0", Db("SELECT Sound FROM Start WHERE ID = '2'"));
    }

    [Fact]
    public void PopupsSwitchInOneTapAndCloseOnATouchBelowTheTop()
    {
        Detail();
        // Two taps on the same button open and close the popup, so the touch that follows finds
        // none open.
        Host.Tap(Find("ButtonShare"));
        Host.Tap(Find("ButtonShare"));
        Host.Touch(500, 1600);
        Assert.True(Free);
        Host.Tap(Find("ButtonShare"));
        Assert.True(Open("PopupShare"));
        Assert.False(Free);
        // Tapping the other popup's button swaps popups in one tap, and Free stays false
        // throughout.
        Host.Tap(Find("ButtonSound"));
        Assert.True(Open("PopupSound"));
        Assert.False(Open("PopupShare"));
        Assert.False(Free);
        Host.Tap(Find("ButtonSound"));
        Assert.False(Open("PopupSound"));
        Assert.True(Free);
        Host.Tap(Find("ButtonSound"));
        Host.Tap(Find("ButtonSound"));
        Host.Touch(500, 1600);
        Assert.True(Free);
        Host.Tap(Find("ButtonSound"));
        Host.Tap(Find("ButtonShare"));
        Assert.True(Open("PopupShare"));
        Assert.False(Open("PopupSound"));
        Assert.False(Free);
        Host.Tap(Find("ButtonShare"));
        Assert.False(Open("PopupShare"));
        Assert.True(Free);
        Host.Tap(Find("ButtonSound"));
        // A touch at y 1700 keeps the popup open, while one at y 1600 closes it.
        Host.Touch(500, 1700);
        Assert.True(Open("PopupSound"));
        Host.Touch(500, 1600);
        Assert.False(Open("PopupSound"));
        Assert.True(Free);
    }

    [Theory]
    [InlineData("ButtonMoments", "WeChatMoments")]
    [InlineData("ButtonFriends", "WeChat")]
    [InlineData("ButtonWeibo", "SinaWeibo")]
    public void ShareButtonsShareAScreenshot(string button, string platform)
    {
        // Set here because the base constructor clears it before each test, and Detail's Load
        // comes after.
        Environment.SetEnvironmentVariable("WECHAT_USER", Profile);
        Detail();
        Host.Tap(Find("ButtonShare"));
        Host.Tap(Find("ButtonWechat"));
        Assert.True(Open("PopupWechat"));
        Host.Tap(Find(button));
        // Tapping a platform button first saves Shot4Share.png under the persistent path, and the
        // logged share names that file as its image.
        Assert.True(File.Exists(persistent + "/Shot4Share.png"));
        Assert.Contains("ShareSDK shares to " + platform + ": text \"我抓到了一只妖怪，快来看看吧！\", title \"山海Go\", image " + persistent + "/Shot4Share.png", log.ToString());
    }

    [Fact]
    public void PressAnimationsSetTheirBoolsAndManBackReopensItsPanel()
    {
        Load("Collection");
        // PointerDown sets the animator bool and PointerUp clears it, each in the same call with
        // no Run between.
        Host.PointerDown(Find("ButtonBack"));
        Assert.True(Get<Animator>("ButtonBack").GetBool("isButton"));
        Host.PointerUp(Find("ButtonBack"));
        Assert.False(Get<Animator>("ButtonBack").GetBool("isButton"));
        Load("HP");
        Host.PointerDown(Find("ButtonHelp6"));
        Assert.True(Get<Animator>("ButtonHelp6").GetBool("help"));
        Host.PointerUp(Find("ButtonHelp6"));
        Assert.False(Get<Animator>("ButtonHelp6").GetBool("help"));
        Host.PointerDown(Find("PanelManBack"));
        Assert.True(Get<Animator>("PanelManBack").GetBool("isCollection"));
        // Releasing PanelManBack shows PanelMan and hides PanelHelp.
        Host.PointerUp(Find("PanelManBack"));
        Assert.True(Open("PanelMan"));
        Assert.False(Find("PanelHelp").activeSelf);
    }

    [Fact]
    public void BackKeyLoadsHP()
    {
        Load("Collection");
        Host.Key(KeyCode.Escape);
        Assert.Equal("HP", Host.CurrentScene);
    }
}
