using System.Linq;
using UnityEngine;

// The three scenes, holding what Unity's scene files would: the objects, names, tags, components
// and inspector values that the game scripts read. No game logic. Textures, materials and clips
// are blank placeholders named by role.
public static class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("MainMenu", MainMenu);
        Engine.RegisterScene("LoadingScreen", LoadingScreen);
        Engine.RegisterScene("GamePlay", GamePlay);
    }

    static readonly (string, float, float)[] Seats =
        { ("", .2f, .55f), ("", .4f, .55f), ("", .6f, .55f), ("", .8f, .55f), ("Back", .15f, .85f), ("Next", .85f, .85f) };

    static void MainMenu()
    {
        MainCamera();
        Add<MagnetControl>("MagnetControl");
        MenuControl control = Controls();
        MainMenu main = Menu<MainMenu>("MainMenu", ("Play", .2f, .3f), ("Products", .2f, .45f), ("Quit", .2f, .6f), ("Ad", .2f, .75f));
        PlayerMenu players = Menu<PlayerMenu>("PlayerMenu", Seats);
        players.PlayerTypeImages = new[] { Tex("TypeHuman"), Tex("TypeCPU"), Tex("TypeNone") };
        for (int i = 0; i < 4; i++) players.Buttons[i].Image = players.PlayerTypeImages[i == 0 ? 0 : 1];
        PawnMenu pawns = Menu<PawnMenu>("PawnMenu", Seats);
        pawns.PMenu = players;
        pawns.PawnImages = Texs("PawnImage", 5);
        pawns.CrossImage = Tex("Cross");
        WorldMenu world = Menu<WorldMenu>("WorldMenu", Seats);
        world.DiceImages = Texs("DiceImage", 4);
        world.Buttons[0].Image = world.DiceImages[0];
        ProductsMenu products = Menu<ProductsMenu>("ProductsMenu",
            ("Back", .15f, .85f), ("Store 1", .2f, .55f), ("Store 2", .4f, .55f), ("Store 3", .6f, .55f), ("Store 4", .8f, .55f));
        products.TeamLogo = Tex("TeamLogo");
        control.Menus = new Menu[] { main, players, pawns, world, products };
    }

    static void LoadingScreen()
    {
        MainCamera();
        LoadingScreen loading = Add<LoadingScreen>("LoadingScreen");
        loading.Squares = Tex("Square");
        loading.Imagess = Texs("LoadingBack", 3);
    }

    static void GamePlay()
    {
        MainCamera().gameObject.AddComponent<GameCamera>();
        Camera roll = Add<Camera>("RollCamera", new Vector3(30, 6, -3));
        roll.gameObject.tag = "RollCamera";
        roll.gameObject.AddComponent<RollCamera>().Square = Tex("RollFrame");
        // The die is thrown in a roll area off the board.
        Arm arm = Add<Arm>("Arm", new Vector3(30, 0, -1));
        arm.gameObject.tag = "Arm";
        arm.gameObject.AddComponent<Animation>();
        arm.PowerBack1 = Tex("PowerBack");
        arm.PowerBar1 = Tex("PowerBar");
        arm.DiceBone = Add<Transform>("DiceBone", new Vector3(0, 3, 0), arm.transform);
        Dice dice = Add<Dice>("Dice", new Vector3(30, 0.5f, 0));
        dice.gameObject.tag = "Dice";
        dice.gameObject.AddComponent<Rigidbody>();
        dice.gameObject.AddComponent<AudioSource>();
        dice.gameObject.AddComponent<Renderer>().material.name = "DiceMaterial";
        dice.BounceSound1 = Clip("Bounce");
        PlayGround ground = Add<PlayGround>("PlayGround");
        ground.EdgeHalfSize = 7;
        ground.GroundTile = TilePrefab("GroundTile");
        ground.ColorTiles = Enumerable.Range(0, 4).Select(i => TilePrefab("ColorTile" + i)).ToArray();
        GameControl game = Add<GameControl>("GameControl");
        game.gameObject.AddComponent<AudioSource>();
        game.PlayerPrefab = PlayerPrefab();
        game.DiceMaterials = Enumerable.Range(0, 4).Select(i => new Material { name = "Dice" + i, mainTexture = Tex("DiceFace" + i) }).ToArray();
        game.TipTextImages = new[] { Tex("TipShake"), Tex("TipSelect"), Tex("TipWinner"), Tex("TipEnd"), Tex("TipExit") };
        game.AudioClips = new[] { Clip("Step"), Clip("Hit"), Clip("Win") };
        MenuControl control = Controls();
        GeneralGameMenu hud = Menu<GeneralGameMenu>("GeneralGameMenu", ("Exit", .94f, .07f), ("", .06f, .07f), ("", .19f, .07f),
            ("", .4f, .07f), ("", .53f, .07f), ("", .66f, .07f), ("", .79f, .07f));
        hud.ColorButtons = new[] { Tex("ColorGreen"), Tex("ColorRed"), Tex("ColorBlue"), Tex("ColorYellow") };
        hud.PawnImages = Texs("PawnImage", 5);
        hud.PlayerTypeImages = new[] { Tex("TypeHuman"), Tex("TypeCPU"), Tex("TypeNone") };
        PawnSelectMenu select = Menu<PawnSelectMenu>("PawnSelectMenu", ("Next", .65f, .85f), ("Previous", .35f, .85f), ("", .5f, .85f));
        select.MoveTypeTextImage = new[] { Tex("TextMove"), Tex("TextEnter") };
        ExitMenu exit = Menu<ExitMenu>("ExitMenu", ("Leave", .4f, .5f), ("Stay", .6f, .5f));
        EndGameMenu end = Menu<EndGameMenu>("EndGameMenu", ("", .2f, .45f), ("", .4f, .45f), ("", .6f, .45f), ("", .8f, .45f),
            ("Main menu", .35f, .8f), ("Restart", .65f, .8f));
        end.GameMenu = hud;
        control.Menus = new Menu[] { hud, select, exit, end };
    }

    static Camera MainCamera()
    {
        Camera camera = Add<Camera>("Main Camera", new Vector3(0, 10, -15));
        camera.gameObject.tag = "MainCamera";
        return camera;
    }

    static MenuControl Controls()
    {
        Add<FadeSystem>("FadeSystem").Image = Tex("Black");
        MenuControl control = Add<MenuControl>("MenuControl");
        control.skin = new GUISkin { name = "MenuSkin" };
        control.Coin = Tex("Coin");
        control.SimpleSquare = Tex("Square");
        return control;
    }

    // A menu with its buttons as children, each with a click sound and its own Backs array.
    static T Menu<T>(string name, params (string Text, float X, float Y)[] buttons) where T : Menu
    {
        T menu = Add<T>(name);
        menu.MenuBack = Tex("MenuBack");
        menu.GameLogo = Tex("Logo");
        menu.MenuWoosh1 = Clip("Woosh");
        menu.Buttons = buttons.Select((b, i) =>
        {
            Button button = Add<Button>(name + "Button" + i, Vector3.zero, menu.transform);
            button.gameObject.AddComponent<AudioSource>();
            button.Text = b.Text;
            button.Position = new Vector2(b.X, b.Y);
            button.Scale = new Vector2(.12f, .1f);
            button.Backs = new[] { Tex("ButtonBack") };
            button.ClickSound = Clip("Click");
            return button;
        }).ToArray();
        return menu;
    }

    static GameObject TilePrefab(string name)
    {
        Tile tile = Add<Tile>(name);
        tile.Floor = Add<Transform>("Floor", new Vector3(0, 0.1f, 0), tile.transform);
        return Engine.Prefab(tile.gameObject);
    }

    static GameObject PlayerPrefab()
    {
        Player player = Add<Player>("Player");
        player.PawnPrefabs = Enumerable.Range(0, 5).Select(i => Engine.Prefab(new GameObject("Pawn" + i).AddComponent<Pawn>().gameObject)).ToArray();
        player.HitParticle1 = Engine.Prefab(new GameObject("HitParticle"));
        player.SpawnParticle1 = Engine.Prefab(new GameObject("SpawnParticle"));
        return Engine.Prefab(player.gameObject);
    }

    static T Add<T>(string name, Vector3 position = default, Transform parent = null) where T : Component
    {
        GameObject o = new GameObject(name);
        o.transform.parent = parent;
        o.transform.localPosition = position;
        return o.GetComponent<T>() ?? o.AddComponent<T>();
    }

    static Texture Tex(string name) => new Texture { name = name };
    static Texture[] Texs(string name, int count) => Enumerable.Range(0, count).Select(i => Tex(name + i)).ToArray();
    static AudioClip Clip(string name) => new AudioClip { name = name };
}
