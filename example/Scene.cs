/*
 * Builds in code what a Unity scene would hold and returns the wired GameManager. Build makes two
 * cameras, a wall, the UI manager with its cursor sprites, the player manager, and the game
 * manager with its cameras and eight level prefabs. It also makes three room objects with their
 * behaviours. Each level builder starts from Prefab, an inactive root at the origin, and hangs
 * children on it through Make, so child positions are offsets from that root. Helpers add box
 * colliders, rigidbodies, sounds and text meshes, and the builders fill the public fields of the
 * managers and bars.
 */
using UnityEngine;
using UnityEngine.UI;

// What Unity's scene holds, built from code: the main objects and the level prefabs (inactive originals).
// The screen camera sees 1000 x 600 pixels, 100 a unit, its centre on the level's origin (0, 0, -30).
public static class Scene
{
    public static GameObject[] room;

    public static GameManager Build(int level)
    {
        // Camera.main looks for the MainCamera tag, so this work camera is the main one while it
        // is active.
        GameObject work = Make("WorkCamera", null, 0, 1, -10);
        work.tag = "MainCamera";
        GameObject screen = Make("ScreenCamera", null, 0, 0, -40);
        GameObject walls = Make("Walls", null, 0, 0, 0);
        // A 40 by 40 unit wall, wider than the screen camera's 10 by 6 unit view, sits 11 units in
        // front of that camera.
        Box(Make("Wall", walls, 0, 0, -29), 40, 40, 0.2f).gameObject.tag = "Wall";

        UIManager ui = new GameObject("UIManager").AddComponent<UIManager>();
        ui.transitCover = new GameObject("TransitCover").AddComponent<Image>();
        ui.transitColor = new Color(0, 0, 0, 0);
        ui.cursor = new GameObject("Cursor");
        // The host's status line prints these sprite names for the cursor, which starts on the
        // original sprite.
        ui.cursorOriginal = new Sprite { name = "original" };
        ui.cursorClicked = new Sprite { name = "clicked" };
        ui.cursorDragging = new Sprite { name = "dragging" };
        ui.cursor.AddComponent<SpriteRenderer>().sprite = ui.cursorOriginal;
        new GameObject("PlayerManager").AddComponent<PlayerManager>();

        GameManager game = new GameObject("GameManager").AddComponent<GameManager>();
        game.cameras = new[] { work.AddComponent<Camera>(), screen.AddComponent<Camera>() };
        game.levelPrefab = new[] { Level0(), Level1(), Level2(), Level3(), Level4(), Level5(), Level6(), LevelEnd() };
        game.computerGroup = Make("Computer", null, 0, 0, 0);
        game.wallGroup = walls;
        game.level = level;
        // The zoomed-in position is where the work camera starts; zooming out moves it 10 units
        // further back.
        game.cameraZoomInPosition = new Vector3(0, 1, -10);
        game.cameraZoomOutPosition = new Vector3(0, 1, -20);

        room = new[] { Make("Bot", null, 0, 0, 10), Make("Box", null, 3, 0, 10), Make("FallingBox", null, 3, 2, 10) };
        room[0].AddComponent<BotRotate>();
        Box(room[1], 1, 1, 1).gameObject.AddComponent<BoxControl>();
        Box(room[2], 1, 1, 1).gameObject.AddComponent<BoxUpdate>();
        // FallingBox starts with its bottom at y 1.5, 1 unit above Box's top at 0.5. With gravity
        // and no drag it covers that gap in about 23 frames, roughly 0.46 s.
        Body(room[2], 0).useGravity = true;
        return game;
    }

    static GameObject Level0()
    {
        GameObject root = Prefab("Level0");
        LevelManager_0 manager = root.AddComponent<LevelManager_0>();
        manager.loadingText = Text(root, "LoadingText", "Loading...", 0, 1.5f);
        // A solid box, not a trigger, so contact with the hitter raises collision messages rather
        // than trigger messages.
        LoadingBar_0_HitToLoad bar = Bar<LoadingBar_0_HitToLoad>(root, 0, 0, false);
        bar.totalTime = 5;
        bar.contactSound = Sound(bar.gameObject, "ContactSound");
        // The hitter's right edge starts at -2.75, which is 0.75 units left of the bar's left end
        // at -2.
        Piece(root, "Hitter", -3, 0);
        return root;
    }

    static GameObject Level1()
    {
        GameObject root = Prefab("Level1");
        LevelManager_1 manager = root.AddComponent<LevelManager_1>();
        LoadingBar_1_HitToLoad bar = Bar<LoadingBar_1_HitToLoad>(root, 0, 0, true);
        bar.totalTime = 2;
        bar.damagedSound = Sound(bar.gameObject, "DamagedSound");
        bar.repairSound = Sound(bar.gameObject, "RepairSound");
        manager.bar = bar.gameObject;

        // The monster is its own inactive root rather than a child of Level1, and it becomes the
        // enemy prefab.
        GameObject monster = Prefab("Monster");
        Box(monster, 0.5f, 0.5f, 1.2f);
        Body(monster, 0);
        EatingMonster eating = monster.AddComponent<EatingMonster>();
        eating.walkingSpeed = 1;
        eating.dieSound = Sound(monster, "DieSound");
        manager.enemyPrefab = monster;
        return root;
    }

    static GameObject Level2()
    {
        GameObject root = Prefab("Level2");
        LevelManager_2 manager = root.AddComponent<LevelManager_2>();
        GameObject piece = Prefab("BrokenPiece");
        Box(piece, 0.2f, 0.2f, 0.2f);
        Body(piece, 0).useGravity = true;

        // The small bar is a 0.2 by 1 box with an empty Content child at its centre.
        manager.barPrefab = Prefab("SmallBar");
        Box(manager.barPrefab, 0.2f, 1, 0.6f);
        Make("Content", manager.barPrefab, 0, 0, 0);
        SmallBar smallBar = manager.barPrefab.AddComponent<SmallBar>();
        smallBar.smallBarPrefab = piece;
        smallBar.repairSound = Sound(manager.barPrefab, "RepairSound");
        smallBar.onBrokenSound = Sound(manager.barPrefab, "BrokenSound");

        manager.meteoritePrefab = Prefab("Meteorite");
        manager.meteoritePrefab.tag = TAG.Destroyer;
        Box(manager.meteoritePrefab, 0.5f, 0.5f, 0.5f);
        Body(manager.meteoritePrefab, 0).useGravity = true;
        return root;
    }

    static GameObject Level3()
    {
        GameObject root = Prefab("Level3");
        LevelManager_3 manager = root.AddComponent<LevelManager_3>();
        LoadingBar_3_HitToLoad bar = Bar<LoadingBar_3_HitToLoad>(root, 0, 0, false);
        bar.totalTime = 2;
        bar.contactSound = Sound(bar.gameObject, "ContactSound");
        manager.bar = bar.gameObject;
        for (int i = 0; i < 3; i++)
        {
            // The pieces sit 2 units above the bar, at x -3, 0 and 3.
            Piece(root, "Piece" + i, 3 * i - 3, 2);
        }
        return root;
    }

    static GameObject Level4()
    {
        GameObject root = Prefab("Level4");
        LevelManager_4 manager = root.AddComponent<LevelManager_4>();
        manager.loadingBars = new TextMesh[9];
        LoadingBar_4[] bars = new LoadingBar_4[9];
        for (int i = 0; i < 9; i++)
        {
            // Nine bars fill a 3 by 3 grid row by row. Column i % 3 gives x of -2.5, 0 or 2.5, and
            // row i / 3 gives y of 1.5, 0 or -1.5. For example, bar 5 lands at (2.5, 0).
            GameObject go = Make("LoadingBar" + i, root, (i % 3 - 1) * 2.5f, (1 - i / 3) * 1.5f, 0);
            go.tag = "Loading";
            Box(go, 2, 0.5f, 1);
            bars[i] = go.AddComponent<LoadingBar_4>();
            bars[i].LoadingBarID = i;
            bars[i].loadingBarSize = new Vector3(2, 0.5f, 1);
            // Bars 1, 2, 3, 6 and 8 start full, which makes the rows 0 1 1, then 1 0 0, then 1 0
            // 1.
            bars[i].loadingValue = i == 1 || i == 2 || i == 3 || i == 6 || i == 8 ? 1 : 0;
            manager.loadingBars[i] = Text(go, "Text", "Loading", 0, 0.5f);
        }
        for (int i = 0; i < 9; i++)
        {
            // Neighbours follow the grid, with null past an edge. For example, bar 3 has up 0,
            // down 6, no left, and right 4.
            bars[i].upReference = i >= 3 ? bars[i - 3].gameObject : null;
            bars[i].downReference = i < 6 ? bars[i + 3].gameObject : null;
            bars[i].leftReference = i % 3 > 0 ? bars[i - 1].gameObject : null;
            bars[i].rightReference = i % 3 < 2 ? bars[i + 1].gameObject : null;
        }
        GameObject content = Make("Content", root, 0, -2.5f, 0);
        content.tag = "Content";
        Box(content, 1, 0.5f, 1);
        // The content block sits below the grid and points at the centre bar, number 4.
        content.AddComponent<Content4>().L = bars[4].gameObject;
        return root;
    }

    static GameObject Level5()
    {
        GameObject root = Prefab("Level5");
        root.AddComponent<LevelManager_5>();
        LoadingBar_5 bar = Bar<LoadingBar_5>(root, 0, 2, false);
        bar.totalTime = 3;
        bar.waterLeak = Make("WaterLeak", bar.gameObject, 0, 0, 0).AddComponent<ParticleSystem>();
        // The bar sits at y 2. The plug starts at (-3, -1), and its trigger is 6 units to the
        // right at (3, -1).
        Piece(root, "Loading", -3, -1).AddComponent<LoadingPlug>().loadingBar = bar;
        Box(Make("LoadingPlugTrigger", root, 3, -1, 0), 0.5f, 0.5f, 0.5f).isTrigger = true;
        GameObject pit = Make("Pit", root, 0, -2.5f, 0);
        Box(pit, 1, 0.5f, 0.5f).isTrigger = true;
        pit.AddComponent<Falling>();
        for (int i = 0; i < 2; i++)
        {
            // The splashes sit at x -1 and 1, y 1, just under the bar, and each has its own
            // particle child.
            GameObject splash = Make("WaterSplash" + i, root, 2 * i - 1, 1, 0);
            Box(splash, 0.5f, 0.5f, 1);
            splash.AddComponent<WaterSplash>().owner = bar;
            Make("Particle System", splash, 0, 0, 0).AddComponent<ParticleSystem>();
        }
        return root;
    }

    static GameObject Level6()
    {
        GameObject root = Prefab("Level6");
        LevelManager_6 manager = root.AddComponent<LevelManager_6>();
        manager.loadingText = Text(root, "LoadingText", "Loading...", 0, 2);
        manager.rotateObject = Make("Monitor", root, 0, 0, 0);
        manager.rotateObject.transform.localEulerAngles = new Vector3(20, 30, 0);
        return root;
    }

    static GameObject LevelEnd()
    {
        GameObject root = Prefab("LevelEnd");
        LevelManager_End manager = root.AddComponent<LevelManager_End>();
        manager.tobeContinued = Text(root, "ToBeContinued", "To be continued...", 0, 1);
        manager.title = Text(root, "Title", "Loading Bar", 0, 2);
        Piece(root, "Box", 0, -1.5f);
        return root;
    }

    /// <summary>
    /// Sets the parent first and then localPosition, so (x, y, z) is an offset from the parent.
    /// Assigning the parent afterwards would keep the world position instead. A null parent leaves
    /// the object at the root.
    /// </summary>
    static GameObject Make(string name, GameObject parent, float x, float y, float z)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent?.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// Prefab roots are unparented, at the origin and inactive, so everything hung under them is
    /// inactive in the hierarchy.
    /// </summary>
    static GameObject Prefab(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    static BoxCollider Box(GameObject go, float width, float height, float depth)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = new Vector3(width, height, depth);
        return box;
    }

    static Rigidbody Body(GameObject go, float drag)
    {
        Rigidbody body = go.AddComponent<Rigidbody>();
        body.drag = drag;
        return body;
    }

    /// <summary>
    /// A solid 0.5 by 0.5 box tagged Hitter, with drag 5 and no gravity.
    /// </summary>
    static GameObject Piece(GameObject root, string name, float x, float y)
    {
        GameObject piece = Make(name, root, x, y, 0);
        piece.tag = TAG.Hitter;
        Box(piece, 0.5f, 0.5f, 1);
        Body(piece, 5);
        return piece;
    }

    /// <summary>
    /// Every bar is named LoadingBar and has a 4 by 0.5 box with loadingBarSize to match, so a bar
    /// at x spans from x - 2 to x + 2.
    /// </summary>
    static T Bar<T>(GameObject root, float x, float y, bool trigger) where T : LoadingBar
    {
        GameObject go = Make("LoadingBar", root, x, y, 0);
        Box(go, 4, 0.5f, 1).isTrigger = trigger;
        T bar = go.AddComponent<T>();
        bar.loadingBarSize = new Vector3(4, 0.5f, 1);
        return bar;
    }

    static AudioSource Sound(GameObject parent, string name)
    {
        return Make(name, parent, 0, 0, 0).AddComponent<AudioSource>();
    }

    static TextMesh Text(GameObject parent, string name, string text, float x, float y)
    {
        TextMesh mesh = Make(name, parent, x, y, 0).AddComponent<TextMesh>();
        mesh.text = text;
        return mesh;
    }
}
