/*
 * Drives the CameraGet scene through the test host and checks five things: the monster's
 * orientation, the touch focus, the timing of the Dashu catch sequence at two frame rates,
 * ModelPooling's reuse and eviction, and DataInfo's handling of socket replies. Replies come from
 * one game server that Server starts on first use and that stays shared in a static field.
 * SocketHelper is reached as a singleton. DataInfo changes arrive asynchronously, so each reply
 * test sends a marker, then its data, and polls with Until between steps.
 */
using System;
using System.Threading;
using UnityEngine;
using Vuforia;
using Xunit;

public class CameraGetTests : GameTest
{
    /// <summary>
    /// Started once and never stopped, so later tests reuse it and the GAME_SERVER value set
    /// alongside it.
    /// </summary>
    static StandInServer gameServer;

    static void Until(Func<bool> condition)
    {
        // Polls up to 200 times with 10 ms sleeps, about two seconds in all, then checks once more
        // so that a condition still false fails the test.
        for (int i = 0; i < 200 && !condition(); i++) Thread.Sleep(10);
        Assert.True(condition());
    }

    /// Connects SocketHelper to the echo stand-in, as GAME_SERVER does for ./play.
    static SocketHelper Server()
    {
        // The variable is set before this method first reaches SocketHelper.GetInstance.
        if (gameServer == null)
        {
            gameServer = StandInServer.Game();
            Environment.SetEnvironmentVariable("GAME_SERVER", "127.0.0.1");
        }
        return SocketHelper.GetInstance();
    }

    [Fact]
    public void MonsterFacesTheCameraIsInWindowAndATouchSetsAutofocus()
    {
        Load("CameraGet");
        Host.Frame();
        // One frame after loading, both forward vectors must already match exactly.
        Assert.Equal(Find("ARCamera").transform.forward, Find("YaoGuai").transform.forward);
        Assert.True(CameraGetController._instance.isInWindow);
        // A touch at any point, here 500,500, must leave continuous autofocus recorded on
        // CameraDevice.Instance.
        Host.Touch(500, 500);
        Assert.Equal(CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO, CameraDevice.Instance.Mode);
    }

    [Theory]
    [InlineData("1", false, 60)]
    [InlineData("0", true, 60)]
    [InlineData("1", false, 30)]
    public void DashuFliesToTheMonsterPlaysTheCatchSoundAndIsGone(string soundEffects, bool muted, int framesPerSecond)
    {
        // Set before Load, so the frame that Load runs also uses this step; at 30 fps the same
        // seconds take half as many frames.
        Host.FrameTime = 1f / framesPerSecond;
        Exec("UPDATE Start SET Sound = '" + soundEffects + "' WHERE ID = '2'");
        Load("CameraGet");
        // The components are captured before Run, because the Dashu object is destroyed by the end
        // of the test.
        AudioSource[] sounds = Get<Dashu>("Dashu").GetComponents<AudioSource>();
        // The timeline: silent at 0.6 s, both sources playing at 0.8 s, and the object gone at
        // 1.05 s.
        Host.Run(0.6f);
        Assert.False(sounds[0].isPlaying);
        Host.Run(0.2f);
        Assert.Equal("Audio/HP/GetDashu", sounds[0].clip.name);
        Assert.True(sounds[0].isPlaying && sounds[1].isPlaying);
        Assert.Equal(muted, sounds[0].mute && sounds[1].mute);
        Host.Run(0.25f);
        Assert.Null(Find("Dashu"));
    }

    [Fact]
    public void PoolInstantiatesOnceAndReturnsTheSameObjectActive()
    {
        Load("CameraGet");
        Transform monster = Find("YaoGuai").transform;
        // The first request for a key creates an object with that name under monster, at local
        // zero.
        GameObject fox = ModelPooling.instance.GetObject("Fox", monster);
        Assert.Equal("Fox", fox.name);
        Assert.Same(monster, fox.transform.parent);
        Assert.Equal(Vector3.zero, fox.transform.localPosition);
        fox.SetActive(false);
        // After deactivation, the same key returns the same instance, reactivated.
        Assert.Same(fox, ModelPooling.instance.GetObject("Fox", monster));
        Assert.True(fox.activeSelf);
    }

    [Fact]
    public void PoolEvictsTheOldestPastTen()
    {
        Load("CameraGet");
        Transform monster = Find("YaoGuai").transform;
        GameObject[] models = new GameObject[12];
        for (int i = 0; i < 12; i++) models[i] = ModelPooling.instance.GetObject("M" + i, monster);
        // With 12 keys and room for ten, M0 and M1 are destroyed, so Unity's == null is true for
        // them.
        Assert.True(models[0] == null && models[1] == null);
        Assert.True(models[2] != null && models[11] != null);
        Assert.Equal(10, monster.childCount);
    }

    [Fact]
    public void RepliesAfterTheirMarkersSetDataInfo()
    {
        Load("CameraGet");
        DataInfo info = DataInfo.instance;
        SocketHelper server = Server();
        Assert.Same(server, SocketHelper.Instance);
        string data = new string('d', 20) + "2016 download";
        // Each marker sets a flag, and only a message after it fills the matching field.
        server.SendMessage("back");
        Until(() => info.isBackDate);
        server.SendMessage(data);
        Until(() => info.download == data);
        Assert.True(info.isDownload);

        string ranking = new string('p', 20) + "2016 ranking";
        server.SendMessage("paihang");
        Until(() => info.isPaihang);
        server.SendMessage(ranking);
        Until(() => info.isSec);
        // The ranking is stored only once a third message arrives, and that message also lands in
        // backString.
        server.SendMessage("next reply");
        Until(() => info.isPaihangbang);
        Assert.Equal(ranking, info.paihangbang);
        Assert.Equal("next reply", info.backString);

        server.SendMessage("mingci1234");
        Until(() => info.isMingci);
        server.SendMessage("mingci1234: 5");
        Until(() => info.mingci == "mingci1234: 5");
        Assert.True(info.isMingciDis);
    }

    [Fact]
    public void DataBeforeItsMarkerOrAShortReplyIsNotTaken()
    {
        Load("CameraGet");
        DataInfo info = DataInfo.instance;
        string data = new string('e', 20) + "2016 early";
        Server().SendMessage(data);
        // Waiting for the log line proves the early data arrived before its marker, so the asserts
        // below show it was ignored rather than still in flight.
        Until(() => log.ToString().Contains("----> backStr = " + data));
        Server().SendMessage("back");
        Until(() => info.isBackDate);
        Assert.False(info.isDownload);
        Assert.Null(info.download);
        Server().SendMessage("ok");
        Until(() => log.ToString().Contains("----> backStr = ok"));
        Server().SendMessage(data);
        Until(() => info.download == data);
    }

    [Fact]
    public void BackKeyLoadsHP()
    {
        Load("CameraGet");
        Host.Key(KeyCode.Escape);
        // Host.Key alone, with no Run, must change the scene.
        Assert.Equal("HP", Host.CurrentScene);
    }
}
