/*
 * Drives the Start scene through its schedule rewrite, monster picture, sound popup, offline
 * experience credit and WeChat login, checking screen objects, sprites, the log and rows in the
 * Start, HP and ShanHaiGo tables. Helpers prepare the database before Load: Rewritten marks the
 * schedule as already written so the update panel is skipped, and LastVisit stores a past visit
 * with a rate. Tests that credit experience call NetworkTime first; without it the scene logs a
 * WebException and credits nothing.
 */
using System;
using UnityEngine;
using cn.sharesdk.unity3d;
using Xunit;

public class StartTests : GameTest
{
    /// <summary>
    /// Returns one column of the HP row with the given ID as a string, so Hp("Hour", 1) gives row
    /// 1's Hour.
    /// </summary>
    string Hp(string column, int id) { return Db("SELECT " + column + " FROM HP WHERE ID = '" + id + "'"); }

    /// <summary>
    /// Start row 2 Status reaches '1220' once the rewrite finishes, and '1219' still triggers it,
    /// so presetting '1220' makes Load skip PanelUpdate.
    /// </summary>
    void Rewritten() { Exec("UPDATE Start SET Status = '1220' WHERE ID = '2'"); }

    void LastVisit(DateTime visit, string rate)
    {
        Rewritten();
        // One in ShanHaiGo row 3 is the rate that decides experience per offline hour.
        Exec("UPDATE ShanHaiGo SET One = '" + rate + "' WHERE ID = '3'");
        string[] parts = { visit.Year.ToString(), visit.Month.ToString(), visit.Day.ToString(), visit.Hour.ToString() };
        // Rows 11 to 14 take the visit's year, month, day and hour in that order, since the row ID
        // is 11 + i for i from 0 to 3.
        for (int i = 0; i < 4; i++) Exec("UPDATE ShanHaiGo SET Status = '" + parts[i] + "' WHERE ID = '" + (11 + i) + "'");
    }

    [Fact]
    public void FirstLaunchRewritesTheScheduleThenShowsTheNormalScreen()
    {
        Load("Start");
        Assert.True(Find("PanelUpdate").activeSelf);
        Assert.False(Find("ImageMonster").activeSelf);
        // After 2 seconds the HP rows are rewritten but Status is not yet 1220; only after another
        // 3.5 seconds is it stored and the monster shown.
        Host.Run(2f);
        // Each row lists Hour, Minute, Hour2, Minute2, Time, isCatch, so row 1 runs from 8:00 to
        // 8:15 with Time 15.
        Assert.Equal("8,0,8,15,15,0", string.Join(",", Hp("Hour", 1), Hp("Minute", 1), Hp("Hour2", 1), Hp("Minute2", 1), Hp("Time", 1), Hp("isCatch", 1)));
        Assert.Equal("18,45,19,0,15,0", string.Join(",", Hp("Hour", 31), Hp("Minute", 31), Hp("Hour2", 31), Hp("Minute2", 31), Hp("Time", 31), Hp("isCatch", 31)));
        Assert.Equal("23,10,23,30,30", string.Join(",", Hp("Hour", 74), Hp("Minute", 74), Hp("Hour2", 74), Hp("Minute2", 74), Hp("Time", 74)));
        Assert.NotEqual("1220", Db("SELECT Status FROM Start WHERE ID = '2'"));
        Host.Run(3.5f);
        Assert.Equal("1220", Db("SELECT Status FROM Start WHERE ID = '2'"));
        Assert.True(Find("ImageMonster").activeSelf);
        Assert.False(Find("PanelUpdate").activeSelf);
        // The edited Hour 5 surviving a second Load shows the schedule is not rewritten again.
        Exec("UPDATE HP SET Hour = '5' WHERE ID = '1'");
        Load("Start");
        Assert.False(Find("PanelUpdate").activeSelf);
        Assert.Equal("5", Hp("Hour", 1));
    }

    [Fact]
    public void VersionOtherThanThisBuildsRewrites()
    {
        Exec("UPDATE Start SET Status = '1219' WHERE ID = '2'");
        Load("Start");
        Assert.True(Find("PanelUpdate").activeSelf);
    }

    [Fact]
    public void RandomMonsterIsACaughtOneAndTheLastCanBeDrawn()
    {
        Rewritten();
        // Count 2 on row 74 makes it the only caught monster, so the random pick has to be able to
        // reach the last row.
        Exec("UPDATE HP SET Count = '2' WHERE ID = '74'");
        Load("Start");
        Assert.Equal("ShanHai/74", Sprite("ImageMonster"));
    }

    [Fact]
    public void NoMonsterCaughtShows22()
    {
        Rewritten();
        Load("Start");
        // With no row's Count changed, the picture falls back to ShanHai/22.
        Assert.Equal("ShanHai/22", Sprite("ImageMonster"));
    }

    [Fact]
    public void SoundPopupFlipsOnceAfterARewriteAndIsRestored()
    {
        // No Rewritten call here, so the 5 seconds let the rewrite finish before caught monster 7
        // is shown.
        Exec("UPDATE HP SET Count = '1' WHERE ID = '7'");
        Load("Start");
        Host.Run(5f);
        Assert.Equal("ShanHai/7", Sprite("ImageMonster"));
        Host.Tap(Find("ButtonSound"));
        Assert.True(Find("PopupSound").activeSelf);
        // The music button mutes the source and stores 0 in Start row 1, and the popup closes
        // within 0.25 seconds.
        Host.Tap(Find("ButtonMusic"));
        Assert.Equal("Common/MusicOff", Sprite("ButtonMusic"));
        Assert.True(Get<AudioSource>("ButtonSound").mute);
        Assert.Equal("0", Db("SELECT Sound FROM Start WHERE ID = '1'"));
        Host.Run(0.25f);
        Assert.False(Find("PopupSound").activeSelf);
        Host.Tap(Find("ButtonSound"));
        // The Yinxiao setting is stored separately, in Start row 2.
        Host.Tap(Find("ButtonYinxiao"));
        Assert.Equal("Common/YinxiaoOff", Sprite("ButtonYinxiao"));
        Assert.Equal("0", Db("SELECT Sound FROM Start WHERE ID = '2'"));
        // After reload both buttons show Off sprites and the source starts muted, so both settings
        // are read from the database.
        Load("Start");
        Assert.Equal("Common/MusicOff", Sprite("ButtonMusic"));
        Assert.Equal("Common/YinxiaoOff", Sprite("ButtonYinxiao"));
        Assert.True(Get<AudioSource>("ButtonSound").mute);
    }

    [Fact]
    public void OfflineExperienceCountsTheHoursAcrossDays()
    {
        NetworkTime();
        DateTime now = DateTime.Now;
        // A visit 27 hours back at rate 1 with row 1 starting at 5 gives 5 + 27 * 60 = 1625,
        // counted across the day change.
        LastVisit(now.AddHours(-27), "1");
        Exec("UPDATE ShanHaiGo SET Status = '5' WHERE ID = '1'");
        Load("Start");
        Assert.Equal((5 + 27 * 60).ToString(), ShanHaiGo("Status", 1));
        // The stored visit is replaced by the current day and hour.
        Assert.Equal(now.Day.ToString(), ShanHaiGo("Status", 13));
        Assert.Equal(now.Hour.ToString(), ShanHaiGo("Status", 14));
    }

    [Fact]
    public void WithNoStoredVisitNothingIsCreditedAndTheVisitIsStored()
    {
        NetworkTime();
        Rewritten();
        // The rate is set but rows 11 to 14 keep their defaults, which count as no visit: row 1
        // stays 0 and the current year is written to row 11.
        Exec("UPDATE ShanHaiGo SET One = '1' WHERE ID = '3'");
        Load("Start");
        Assert.Equal("0", ShanHaiGo("Status", 1));
        Assert.Equal(DateTime.Now.Year.ToString(), ShanHaiGo("Status", 11));
    }

    /// <summary>
    /// Three offline hours at rate 2 earn 48 each, 144 in all; rate 0 and the unknown 7 earn
    /// nothing.
    /// </summary>
    [Theory]
    [InlineData("2", 3 * 48)]
    [InlineData("0", 0)]
    [InlineData("7", 0)]
    public void RateSwitchSetsTheExperiencePerHour(string rate, int gained)
    {
        NetworkTime();
        LastVisit(DateTime.Now.AddHours(-3), rate);
        Load("Start");
        Assert.Equal(gained.ToString(), ShanHaiGo("Status", 1));
    }

    [Fact]
    public void WithoutNetworkTimeStartStopsAndLogsIt()
    {
        // Without NetworkTime the log shows a WebException and a 3-hour-old visit credits 0.
        LastVisit(DateTime.Now.AddHours(-3), "1");
        Load("Start");
        Assert.Contains("WebException", log.ToString());
        Assert.Equal("0", ShanHaiGo("Status", 1));
    }

    [Fact]
    public void WechatLoginStoresTheProfileAndGoesToHP()
    {
        // WECHAT_USER carries the Profile the login reads; its unionid, name and third value end
        // up in ShanHaiGo rows 1 to 3.
        Environment.SetEnvironmentVariable("WECHAT_USER", Profile);
        Rewritten();
        Load("Start");
        // With a profile present TextWechat shows True and Start row 3 Sound becomes 1.
        Assert.Equal("True", Get<UnityEngine.UI.Text>("TextWechat").text);
        Assert.Equal("1", Db("SELECT Sound FROM Start WHERE ID = '3'"));
        Host.Tap(Find("ButtonLogin"));
        Assert.Equal("u1234", ShanHaiGo("Name", 1));
        Assert.Equal("O'Neil", ShanHaiGo("Name", 2));
        Assert.Equal("http://h/1", ShanHaiGo("Name", 3));
        Assert.True(Find("TipWelcome").activeInHierarchy);
        // The welcome tip stays about 2 seconds before the scene switches to HP.
        Host.Run(2.1f);
        Assert.Equal("HP", Host.CurrentScene);
    }

    [Fact]
    public void SignedInLoginShowsTheTipThenTheButtons()
    {
        Environment.SetEnvironmentVariable("WECHAT_USER", Profile);
        Rewritten();
        // Stored id u9999 with name Bo counts as signed in: login shows TipSignedIn, keeps u9999,
        // and after 2.1 seconds restores the buttons while staying on Start.
        Exec("UPDATE ShanHaiGo SET Name = 'u9999' WHERE ID = '1'");
        Exec("UPDATE ShanHaiGo SET Name = 'Bo' WHERE ID = '2'");
        Load("Start");
        Host.Tap(Find("ButtonLogin"));
        Assert.True(Find("TipSignedIn").activeInHierarchy);
        Assert.False(Find("ButtonLogin").activeSelf);
        Assert.Equal("u9999", ShanHaiGo("Name", 1));
        Host.Run(2.1f);
        Assert.True(Find("ButtonLogin").activeSelf);
        Assert.False(Find("Tips").activeSelf);
        Assert.Equal("Start", Host.CurrentScene);
    }

    /// <summary>
    /// Neither pairing, u12 with Bo or u9999 with name 0, counts as signed in, so login asks the
    /// SDK for user info as the log shows.
    /// </summary>
    [Theory]
    [InlineData("u12", "Bo")]
    [InlineData("u9999", "0")]
    public void NotSignedInAsksTheSdk(string id, string name)
    {
        Environment.SetEnvironmentVariable("WECHAT_USER", Profile.Replace("u1234", "u5678"));
        Rewritten();
        Exec("UPDATE ShanHaiGo SET Name = '" + id + "' WHERE ID = '1'");
        Exec("UPDATE ShanHaiGo SET Name = '" + name + "' WHERE ID = '2'");
        Load("Start");
        Host.Tap(Find("ButtonLogin"));
        Assert.Contains("get user info result", log.ToString());
    }

    [Fact]
    public void ShortUnionidOrNoProfileStoresNothing()
    {
        // With no profile set TextWechat reads False and login logs an error code.
        Rewritten();
        Load("Start");
        Assert.Equal("False", Get<UnityEngine.UI.Text>("TextWechat").text);
        Host.Tap(Find("ButtonLogin"));
        Assert.Contains("fail! error code", log.ToString());
        // A one-character unionid is not stored: row 1 keeps 0 and no tip appears.
        Environment.SetEnvironmentVariable("WECHAT_USER", Profile.Replace("u1234", "u"));
        Host.Tap(Find("ButtonLogin"));
        Assert.Equal("0", ShanHaiGo("Name", 1));
        Assert.False(Find("Tips").activeSelf);
    }

    [Fact]
    public void AuthorizeButtonAuthorizesAndASignedOutStartCancelsIt()
    {
        Environment.SetEnvironmentVariable("WECHAT_USER", Profile);
        Rewritten();
        Load("Start");
        // Authorizing succeeds, and the next Load of Start leaves WeChat unauthorized again.
        Host.Tap(Find("ButtonAuthorize"));
        Assert.Contains("authorize success !", log.ToString());
        Assert.True(Get<ShareSDK>("Login").IsAuthorized(PlatformType.WeChat));
        Load("Start");
        Assert.False(Get<ShareSDK>("Login").IsAuthorized(PlatformType.WeChat));
    }

    [Fact]
    public void EscapeQuits()
    {
        Rewritten();
        Load("Start");
        Host.Key(KeyCode.Escape);
        Assert.True(Host.Quitting);
    }
}
