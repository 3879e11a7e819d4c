/*
 * Drives the Init scene: each test loads it, acts through Host taps or keys, and checks the
 * current scene, button sprites, the AudioSource on ButtonSound and values read back with Db. The
 * tests cover first-launch database placement, the music setting stored in Start row 1, and Escape
 * setting Host.Quitting.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class InitTests : GameTest
{
    [Fact]
    public void FirstLaunchPlacesTheDatabaseAndThePanelLoadsStart()
    {
        Load("Init");
        // After the first Init load a DB.db file exists under the persistent path, and Start row 3
        // holds Sound 0.
        Assert.True(File.Exists(persistent + "/DB.db"));
        Assert.Equal("0", Db("SELECT Sound FROM Start WHERE ID = '3'"));
        Host.Tap(Find("Panel"));
        Assert.Equal("Start", Host.CurrentScene);
    }

    [Fact]
    public void SoundButtonFlipsTheSavedMusicSettingFromTheFirstFrame()
    {
        Load("Init");
        AudioSource music = Get<AudioSource>("ButtonSound");
        Assert.Equal("Common/SoundYes", Sprite("ButtonSound"));
        Assert.True(music.isPlaying && !music.mute);
        Host.Tap(Find("ButtonSound"));
        Assert.Equal("Common/SoundNo", Sprite("ButtonSound"));
        Assert.True(music.mute);
        Assert.Equal("0", Db("SELECT Sound FROM Start WHERE ID = '1'"));
        // Reloading proves the muted state is read back from the stored '0' rather than kept from
        // the tap.
        Load("Init");
        Assert.Equal("Common/SoundNo", Sprite("ButtonSound"));
        Assert.True(Get<AudioSource>("ButtonSound").mute);
    }

    [Fact]
    public void OnlyOneTurnsMusicOn()
    {
        // Storing '2' before the load shows that only '1' means music on; any other value gives
        // the SoundNo sprite and a muted source.
        Exec("UPDATE Start SET Sound = '2' WHERE ID = '1'");
        Load("Init");
        Assert.Equal("Common/SoundNo", Sprite("ButtonSound"));
        Assert.True(Get<AudioSource>("ButtonSound").mute);
    }

    [Fact]
    public void EscapeQuits()
    {
        Load("Init");
        Host.Key(KeyCode.Escape);
        Assert.True(Host.Quitting);
    }
}
