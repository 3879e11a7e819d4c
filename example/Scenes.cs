/*
 * Setup gives the host an Android screen of 1080 by 1920, the application folder as dataPath and
 * the given folder as persistentDataPath, then registers one builder per scene name, which
 * Host.LoadScene calls after clearing the old scene. Builders make objects through Add, which
 * parents an object before adding its components, and through Hidden, which deactivates it
 * afterwards. An active object's scripts get Awake the moment they are added, so several scripts
 * are added only after the objects around them exist; Start follows on the next frame, once the
 * whole scene is built.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using cn.sharesdk.unity3d;

/// <summary>
/// Builds each scene's objects in code, as the editor's scenes would, and wires what the inspector
/// would: public fields and Button onClick targets.
/// </summary>
public static class Scenes
{
    /// Sets the host up as an Android device with the bundled package and registers the scenes.
    public static void Setup(string persistentDataPath)
    {
        System.IO.Directory.CreateDirectory(persistentDataPath);
        Host.Setup(RuntimePlatform.Android, AppDomain.CurrentDomain.BaseDirectory, persistentDataPath, 1080, 1920);
        Host.RegisterScene("Init", Init);
        Host.RegisterScene("Start", Start);
        Host.RegisterScene("HP", HP);
        Host.RegisterScene("Collection", Collection);
        Host.RegisterScene("CameraGet", CameraGet);
    }

    /// <summary>
    /// Parenting comes before the components, so under an inactive parent they stay unawoken until
    /// that parent is shown; at the root they get Awake at once.
    /// </summary>
    static GameObject Add(string name, Transform parent, params Type[] components)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    /// <summary>
    /// Components already added to an active object have had Awake by now; deactivating only delays
    /// Awake for components added later.
    /// </summary>
    static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    /// The popup under a sound button: the music toggle and the sound-effect toggle.
    static GameObject SoundButton(Transform parent)
    {
        // The AudioSource sits on the button itself; PopupSound starts hidden with its two toggles
        // under it.
        GameObject button = Add("ButtonSound", parent, typeof(Button), typeof(AudioSource));
        GameObject popup = Hidden(Add("PopupSound", button.transform));
        Add("ButtonMusic", popup.transform, typeof(Button), typeof(Image));
        Add("ButtonYinxiao", popup.transform, typeof(Button), typeof(Image));
        return button;
    }

    static void Init()
    {
        GameObject canvas = Add("Canvas", null, typeof(LoginController), typeof(InitSql));
        // Wires InitSql.panel to the Panel's Button as the inspector would.
        canvas.GetComponent<InitSql>().panel = Add("Panel", canvas.transform, typeof(Button)).GetComponent<Button>();
        Add("Title", canvas.transform);
        Add("Logo", canvas.transform);
        Add("Tip", canvas.transform);
        Add("ButtonSound", canvas.transform, typeof(Button), typeof(Image), typeof(AudioSource));
    }

    static void Start()
    {
        GameObject canvas = Add("Canvas", null);
        SoundButton(canvas.transform);
        Add("Title", canvas.transform);
        Add("ImageMonster", canvas.transform, typeof(Image));
        Add("Buttons", canvas.transform);
        Add("PanelUpdate", canvas.transform);
        // Added last, so all the Canvas children already exist when its Awake runs.
        canvas.AddComponent<StartController>();

        GameObject login = Add("Login", null, typeof(ShareSDK));
        GameObject root = Add("PanelRoot", login.transform);
        Add("Background", root.transform);
        Add("ButtonAuthorize", root.transform, typeof(Button));
        Add("ButtonLogin", root.transform, typeof(Button));
        GameObject text = Add("TextWechat", root.transform, typeof(Text));
        GameObject tips = Hidden(Add("Tips", root.transform));
        Add("TipWelcome", tips.transform);
        Add("TipSignedIn", tips.transform);
        // Added after the PanelRoot tree, whose root and text it gets in the next two lines; its
        // Awake has already run before these fields are set, so they are first usable from Start.
        shareAPP share = login.AddComponent<shareAPP>();
        share.panelRoot = root;
        share.text1 = text.GetComponent<Text>();
    }

    static void HP()
    {
        GameObject canvas = Add("Canvas", null, typeof(QuitGo));
        GameObject main = Add("PanelMain", canvas.transform);
        GameObject panelDashu = Add("PanelDashu", main.transform);
        Hidden(Add("PanelMan", main.transform));
        Add("ButtonCollection", main.transform, typeof(Animator), typeof(CollectionGo));
        Add("ButtonGet", main.transform, typeof(Animator), typeof(HPGet));
        GameObject target = Add("Target", main.transform);
        target.transform.localPosition = new Vector3(0, 300, 0);
        Add("TextCount", Add("Counter", main.transform).transform, typeof(Text));
        GameObject dashu = Add("Dashu", panelDashu.transform, typeof(Animator), typeof(Button), typeof(Image), typeof(AudioSource));
        // With a 10 s state, normalizedTime reaches 0.5 after 5 s of active frames and 1 after 10
        // s.
        Host.SetStateLength(dashu.GetComponent<Animator>(), 10f);
        // ClickDashu is added once Target exists and gets it as its Target field, again only after
        // its Awake.
        dashu.AddComponent<ClickDashu>().Target = target;

        GameObject back = Add("PanelBack", canvas.transform);
        GameObject skin = Add("ButtonSkin", back.transform, typeof(Button));
        Add("Badge", skin.transform);
        GameObject collection = Add("PanelCollection", back.transform);
        Add("Background", collection.transform);
        Add("PanelGirl", collection.transform);
        Add("PanelBoy", collection.transform);

        GameObject zhao = Add("PanelZhao", canvas.transform);
        Add("ButtonGirl", zhao.transform, typeof(Button), typeof(Image));
        Add("ButtonBoy", zhao.transform, typeof(Button), typeof(Image));
        Add("TextGirl", zhao.transform);
        Add("TextBoy", zhao.transform);
        GameObject pay = Add("PanelPay", zhao.transform);
        Add("Background", pay.transform);
        Add("TextPrice", pay.transform);
        Add("ButtonClose", pay.transform);
        Add("ButtonPay", pay.transform, typeof(Button));
        // HPTian goes on ButtonSkin but is added only after PanelZhao and PanelPay are built.
        skin.AddComponent<HPTian>();

        GameObject help = Add("PanelHelp", canvas.transform);
        Add("ButtonHelp6", help.transform, typeof(Animator), typeof(BackAnimator));
        Add("PanelManBack", help.transform, typeof(Animator), typeof(BackAnimator));
    }

    static void Collection()
    {
        GameObject root = Add("Collection", null);
        SoundButton(root.transform);
        Add("ButtonBack", root.transform, typeof(Button), typeof(Animator), typeof(ButtonAnimationController));
        GameObject details = Add("PanelDetails", root.transform);
        GameObject tiles = Add("Tiles", Add("PanelList", root.transform).transform);
        // One hidden detail and one tile per monster, numbered from 1 up to DataInfo's sumGuai as
        // read when the scene is built: with 3 the scene gets Detail1 to Detail3 and Tile_1 to
        // Tile_3, and with 0 it gets none.
        for (int k = 1; k <= MonoSingleton<DataInfo>.instance.sumGuai; k++)
        {
            Hidden(Add("Detail" + k, details.transform));
            GameObject tile = Add("Tile_" + k, tiles.transform);
            Add("Image", tile.transform, typeof(Image));
            GameObject button = Add("Button", tile.transform, typeof(Button), typeof(ButtonClick));
            // Wires the click as the inspector would; Host.PointerUp invokes onClick, so a tap on
            // a tile's Button reaches ButtonClick.OnClick.
            button.GetComponent<Button>().onClick.AddListener(button.GetComponent<ButtonClick>().OnClick);
            Add("Name", tile.transform);
            Add("TextCount", Add("Count", tile.transform).transform, typeof(Text));
        }
        GameObject share = Hidden(Add("ButtonShare", root.transform, typeof(Button)));
        // Parented under the already hidden ButtonShare, so this ShareSDK is not awoken until
        // ButtonShare and the popup are both activated.
        GameObject popup = Hidden(Add("PopupShare", share.transform, typeof(ShareSDK)));
        Add("ButtonWeibo", popup.transform, typeof(Button));
        GameObject wechat = Add("ButtonWechat", popup.transform, typeof(Button));
        GameObject popupWechat = Hidden(Add("PopupWechat", wechat.transform));
        Add("ButtonMoments", popupWechat.transform, typeof(Button));
        Add("ButtonFriends", popupWechat.transform, typeof(Button));
        // Added once all tiles and the share tree exist.
        root.AddComponent<CollectionController>();
        root.AddComponent<BackToHP>();
    }

    static void CameraGet()
    {
        GameObject root = Add("CameraGet", null, typeof(BackToHP));
        GameObject camera = Add("ARCamera", root.transform);
        // Forward is stored as given, not normalized; (0, 0.6, 0.8) already has length 1, since
        // 0.36 + 0.64 = 1.
        camera.transform.forward = new Vector3(0, 0.6f, 0.8f);
        GameObject monster = Add("YaoGuai", root.transform, typeof(Guaiwu));
        monster.transform.localPosition = new Vector3(0, 0, 300);
        monster.GetComponent<Guaiwu>().Camera = camera.transform;
        Add("Controller", root.transform, typeof(CameraGetController));
        // Dashu gets two AudioSources, and its YaoGuai field points at the monster built above.
        Add("Dashu", root.transform, typeof(AudioSource), typeof(AudioSource), typeof(Dashu)).GetComponent<Dashu>().YaoGuai = monster;
    }
}
