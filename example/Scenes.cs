// The host's part that Unity's scene files play: builds each scene the scripts load from the real
// scripts and sets the fields they read, as the inspector would. The art is placeholder boxes.
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scenes
{
    // The theme materials, made once and shared by every scene as assets are: tiles, spikes,
    // player, echoes (the tiles' colour again) and coins (the inverse of the player's).
    public static readonly Material[] ele = Enumerable.Range(0, 5).Select(i => new Material { name = "ele[" + i + "]", color = Swatch(0, i % 3) }).ToArray();

    // Each theme's three swatch colours.
    static Color Swatch(int theme, int i) => new Color((0.1f * theme + 0.3f * i) % 1, 0.9f - 0.07f * theme, 0.2f + 0.35f * i);

    /// <summary>
    /// These are the names given to Engine.Start and SceneManager.LoadScene. A name that is not
    /// registered makes Load print a message and keep the current objects. Registering a name again
    /// replaces its builder.
    /// </summary>
    public static void Register()
    {
        Engine.Register("Splash", () => Make("splash", null, typeof(NextSceneToShow)).GetComponent<NextSceneToShow>().t = 2);
        Engine.Register("main_2", Menu);
        Engine.Register("Trap_Game", () => Game(false));
        Engine.Register("Linear", () => Game(true));
        // The tutorials' art is not in the project: they load as blank scenes.
        Engine.Register("TutorialMainMenu", () => { });
        Engine.Register("TutorialGameplay", () => { });
    }

    static GameObject Make(string name, Transform parent, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        go.transform.SetParent(parent);
        return go;
    }

    static GameObject Hidden(string name, Transform parent)
    {
        // An inactive object and its children are left out of Engine.Scripts and the trigger pass,
        // so panels made this way get no messages until something activates them.
        GameObject go = Make(name, parent);
        go.SetActive(false);
        return go;
    }

    static TextMeshProUGUI Text(string name, Transform parent, string text = "")
    {
        TextMeshProUGUI t = Make(name, parent, typeof(RectTransform), typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>();
        t.text = text;
        return t;
    }

    static Image Picture(string name, Transform parent, Color color)
    {
        Image i = Make(name, parent, typeof(RectTransform), typeof(Image)).GetComponent<Image>();
        i.color = color;
        return i;
    }

    // A box in the world, as large as its scale; a collider makes it a trigger box.
    static GameObject Box(string name, Transform parent, Vector3 position, Vector3 scale, Material material, params Type[] components)
    {
        // The scale is also the trigger box: two boxes touch when their centres are closer on
        // every axis than half their summed scales. The player at y 0.5 with scale 0.5 and a tile
        // at y 0 with scale 0.4 are 0.5 apart against 0.45, so they do not touch.
        GameObject go = Make(name, parent, components);
        go.transform.position = position;
        go.transform.localScale = scale;
        // Without a material no Renderer is added, so markers such as the menu's faces and the
        // spike trackers have no colour for show to print.
        if (material != null) go.AddComponent<Renderer>().sharedMaterial = material;
        return go;
    }

    static Vector3 Size(float s) => new Vector3(s, s, s);

    static void Menu()
    {
        GameObject cube = Make("cube", null, typeof(BaseAnimation), typeof(QuitMsgCreator), typeof(MainMenuPlay_manager),
            typeof(shop_manager), typeof(setting_manager), typeof(AudioSource), typeof(AudioSource));
        Transform canvas = Make("canvas", null).transform;

        BaseAnimation ba = cube.GetComponent<BaseAnimation>();
        ba.speed = 5;
        // The six face markers sit two units from the origin along each axis. Down is written as
        // up times -2 because this Vector3 has no down.
        ba.front = Box("front", null, Vector3.forward * 2, Size(1), null).transform;
        ba.back = Box("back", null, Vector3.back * 2, Size(1), null).transform;
        ba.left = Box("left", null, Vector3.left * 2, Size(1), null).transform;
        ba.right = Box("right", null, Vector3.right * 2, Size(1), null).transform;
        ba.up = Box("up", null, Vector3.up * 2, Size(1), null).transform;
        ba.down = Box("down", null, Vector3.up * -2, Size(1), null).transform;
        ba.txt_quit_message = Text("txt_quit_message", canvas);

        setting_manager sm = cube.GetComponent<setting_manager>();
        sm.music = Make("music", canvas);
        sm.sound = Make("sound", canvas);
        sm.noMusic = Make("noMusic", canvas);
        sm.noSound = Make("noSound", canvas);
        // Both settings panels start hidden. The shop is given these same two objects below, so
        // when either script shows or hides one, the change holds for both.
        sm.pan = new[] { Hidden("pan_settings", canvas), Hidden("pan_reset", canvas) };
        sm.controls = new[] { Picture("controls[0]", canvas, Color.white).gameObject, Picture("controls[1]", canvas, Color.white).gameObject };

        // Ten themes, as the default price list has, each with three swatches.
        shop_manager shop = cube.GetComponent<shop_manager>();
        shop.ele = ele;
        shop.themes = new GameObject[10];
        shop.lck = new GameObject[10];
        // Index i ties themes[i] to lck[i]. Each theme gets three swatch pictures coloured
        // Swatch(i, 0..2), and each lock holds a price text and then a lock picture, in that child
        // order.
        for (int i = 0; i < 10; i++)
        {
            shop.themes[i] = Make("themes[" + i + "]", canvas);
            for (int j = 0; j < 3; j++)
                Picture("swatch", shop.themes[i].transform, Swatch(i, j));
            shop.lck[i] = Make("lck[" + i + "]", canvas);
            Text("price", shop.lck[i].transform);
            Picture("lock", shop.lck[i].transform, Color.white);
        }
        // The shop's panels are all those of the back face, its confirmation first.
        shop.pan = new[] { Hidden("pan_buy", canvas), sm.pan[0], sm.pan[1] };
        shop.notEnough = Hidden("notEnough", canvas);
        shop.ClrSelect = Make("ClrSelect", canvas, typeof(RectTransform));
        shop.l = new Sprite { name = "l" };
        shop.ul = new Sprite { name = "ul" };
        shop.money = Text("money", canvas);

        can_static_manager board = Make("board", canvas, typeof(can_static_manager)).GetComponent<can_static_manager>();
        board.RHighScore = Text("RHighScore", canvas);
        board.LHighScore = Text("LHighScore", canvas);
        board.title = Text("title", canvas);
        board.bestScore = Text("bestScore", canvas, "BEST SCORE");
        // The board and the shop write to the same money text.
        board.dollorTxt = shop.money;
        board.onlyFirstTime = Make("onlyFirstTime", canvas);
        board.dollor = Picture("dollor", canvas, Color.white);
    }

    // Cells are one unit apart from 0 on x and z; a spike reaches the player only when it is up,
    // and a coin only when the player stands on its cell.
    static void Game(bool linear)
    {
        // The templates sit under an inactive parent, so their own scripts never run and their
        // colliders never enter the trigger pass.
        Transform prefabs = Hidden("prefabs", null).transform;
        GameObject tile = Box("tile", prefabs, Vector3.zero, new Vector3(0.9f, 0.4f, 0.9f), ele[0], typeof(TileShowUpAnimation), typeof(Collider));
        GameObject trap = Box("spike", prefabs, Vector3.zero, new Vector3(0.3f, 0.6f, 0.3f), null,
            typeof(SpikeAnimation), typeof(TileAnimation), typeof(Collider), typeof(AudioSource), typeof(AudioSource));
        Box("spike_top", trap.transform, Vector3.zero, Size(0.8f), ele[1]);
        trap.GetComponent<SpikeAnimation>().genratingTime = 1.5f;
        trap.GetComponent<SpikeAnimation>().activateTime = 0.5f;
        GameObject sub_echo = Box("sub_echo", prefabs, Vector3.zero, new Vector3(1, 0.1f, 1), ele[3]);
        GameObject echo = Box("echo", prefabs, Vector3.zero, Size(0.6f), ele[3], typeof(echo_manager), typeof(Collider));
        echo.GetComponent<echo_manager>().sub_echo = sub_echo;

        Transform canvas = Make("canvas", null).transform;
        UIManager ui = Make("ui", canvas, typeof(UIManager), typeof(AudioSource), typeof(AudioSource)).GetComponent<UIManager>();
        ui.pan_pause = Make("pan_pause", canvas);
        ui.pan_gameover = Make("pan_gameover", canvas);
        ui.btn_pause = Make("btn_pause", canvas);
        ui.txt = Text("txt", canvas);
        ui.txt_score = Text("txt_score", ui.pan_gameover.transform);
        ui.txt_h_Score = Text("txt_h_Score", ui.pan_gameover.transform);
        ui.txt_money = Text("txt_money", ui.pan_gameover.transform);
        GameObject swipeArea = Make("control[1]", canvas, typeof(swipe), typeof(EventSystem));
        ui.control = new[] { Make("control[0]", canvas), swipeArea };
        TextMeshProUGUI message = Text("message", canvas, "GOOD\nLUCK");

        // The coin template is kept inactive at the root rather than under prefabs, and it carries
        // the coin tag.
        GameObject template = Box("coin", null, Vector3.zero, Size(0.4f), ele[4], typeof(coin), typeof(Rotation), typeof(Collider));
        template.tag = "coin";
        template.SetActive(false);
        template.GetComponent<Rotation>().y = true;
        template.GetComponent<Rotation>().speed = 90;

        // The player rests at y 0.5. A coin box on the player's own cell at the same height
        // overlaps it, while one a cell away is 1 apart on x or z against (0.5 + 0.4) / 2 = 0.45,
        // so it never touches.
        GameObject player = Box("player", null, new Vector3(0, 0.5f, 0), Size(0.5f), ele[2], typeof(PlayerMovementManager),
            typeof(echoEffect), typeof(coin_manager), typeof(coin_message), typeof(Collider), typeof(AudioSource), typeof(AudioSource));
        ui.player = player;
        swipe sw = swipeArea.GetComponent<swipe>();
        sw.player = player.transform;
        sw.fingure = Picture("fingure", swipeArea.transform, Color.white);
        sw.arrows = Picture("arrows", swipeArea.transform, Color.white);
        PlayerMovementManager p = player.GetComponent<PlayerMovementManager>();
        p.MaxMovement = 1;
        p.afterDie = Box("afterDie", null, Vector3.zero, Size(1), ele[1]);
        p.pan_gameover = ui.pan_gameover;
        p.dieingTime = 1;
        echoEffect ef = player.GetComponent<echoEffect>();
        ef.lifeTime = 1;
        ef.echo = echo;
        ef.sub_echo = sub_echo;
        ef.Mecho = ele[3];
        coin_manager cm = player.GetComponent<coin_manager>();
        cm.height = 0.5f;
        cm.coinParent = Make("coinParent", null);
        cm.coin = template;
        cm.minValue = 1;
        cm.maxValue = 5;
        cm.coinRoundTime = 4;
        player.GetComponent<coin_message>().message = message;

        // The camera's view point for each round, as the grid grows.
        GameObject views = Make("cam_pos", null);
        // View i sits at (0.5(i + 1), 4 + i, -2 - i), giving (0.5, 4, -2), (1, 5, -3), (1.5, 6,
        // -4) and (2, 7, -5). Its x follows the centre of the 2x2, 3x3, 4x4 and 5x5 grids while
        // the camera rises and backs away.
        for (int i = 0; i < 4; i++)
            Make("view", views.transform).transform.position = new Vector3(0.5f * (i + 1), 4 + i, -2 - i);
        CamManager cam = Make("cam", null, typeof(CamManager)).GetComponent<CamManager>();
        cam.transform.position = views.transform.GetChild(0).position;
        cam.pos = views.transform;
        cam.player = player;

        // The grid's cells by rings: the 2x2 square, then what completes the 3x3, 4x4 and 5x5.
        GameObject pos = Make("pos", null);
        // Ring n keeps the cells whose larger coordinate is n, which is 2n + 1 cells. Rings of 1
        // and 3 make the first four children the 2x2 square, then 5, 7 and 9 follow, 25 in all.
        for (int n = 0; n < 5; n++)
            for (int x = 0; x <= n; x++)
                for (int z = 0; z <= n; z++)
                    if (Math.Max(x, z) == n) Make("cell", pos.transform).transform.position = new Vector3(x, 0, z);

        GameObject plat = Make("plat", null, linear ? typeof(PlatformLinearManager) : typeof(PlatformManager));
        GameObject SPIKES = Make("SPIKES", null, linear ? typeof(SpikesLinearManager) : typeof(SpikesManager));
        // Dynamic lets one block fill either manager, but the fields are bound as each line runs,
        // so each name set here has to exist on both types.
        dynamic pm = plat.GetComponent<MonoBehaviour>();
        pm.TILES = Make("TILES", null);
        pm.SPIKES = SPIKES;
        pm.pos = pos;
        pm.cam = cam.gameObject;
        pm.player = player;
        pm.tiles = new[] { tile.transform };
        pm.traps = new[] { trap.transform };
        pm.roundTime = 10f;
        pm.ttIDX = 0;
        if (!linear)
        {
            SpikesManager sm = SPIKES.GetComponent<SpikesManager>();
            sm.plat = plat;
            sm.startTime = 3;
            return;
        }
        // The anti box is 2 wide at x and z 0.5. Against a spike 0.3 wide it reaches (2 + 0.3) / 2
        // = 1.15 from its centre on x and z, so spikes on cells 0 and 1 fall inside and those on
        // cell 2, 1.5 away, do not.
        SpikesLinearManager sl = SPIKES.GetComponent<SpikesLinearManager>();
        sl.player = player.transform;
        sl.plat = plat;
        sl.startTime = 5;
        sl.speed = 1;
        // Each tracker starts one unit below a cell of the 2x2 square. Trigger reacts to
        // OnTriggerStay, which the engine sends from the second frame of an overlap, so a spike
        // fires one frame after a tracker reaches it.
        sl.t_follow = Box("t_follow", null, new Vector3(0, -1, 0), Size(0.5f), null, typeof(Trigger), typeof(Collider)).transform;
        sl.t_h_left = Box("t_h_left", null, new Vector3(0, -1, 1), Size(0.5f), null, typeof(Trigger), typeof(Collider)).transform;
        sl.t_h_right = Box("t_h_right", null, new Vector3(1, -1, 1), Size(0.5f), null, typeof(Trigger), typeof(Collider)).transform;
        sl.t_v_down = Box("t_v_down", null, new Vector3(1, -1, 0), Size(0.5f), null, typeof(Trigger), typeof(Collider)).transform;
        sl.t_v_up = Box("t_v_up", null, new Vector3(1, -1, 1), Size(0.5f), null, typeof(Trigger), typeof(Collider)).transform;
        // Made after the trackers, so that its keeping the start cells quiet wins.
        Box("anti", null, new Vector3(0.5f, -1, 0.5f), new Vector3(2, 1, 2), null, typeof(AntiTrigger), typeof(Collider))
            .GetComponent<AntiTrigger>().Spikes = SPIKES;
    }
}
