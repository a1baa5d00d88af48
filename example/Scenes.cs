// The build's five scenes, written as code: the objects that the scripts look up, with their
// inspector values filled in. Art and sound are blank placeholders.
using UnityEngine;

/// <summary>
/// Register pairs each scene name with a builder; Engine.Swap clears the old objects and calls the
/// builder, and each GameObject made here joins Engine.objects by itself. The list index is the
/// scene number that LoadLevel and loadedLevel use, so the order matters; indices 3 and 4 run the
/// same House builder.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Start calls Register every time, so the list is cleared first to keep it at these five
        // entries.
        Application.scenes.Clear();
        Application.scenes.Add(("menu", Menu));
        Application.scenes.Add(("scene 2", Bedroom));
        Application.scenes.Add(("house (intro)", Intro));
        Application.scenes.Add(("house (child)", House));
        Application.scenes.Add(("house (girl)", House));
    }

    /// <summary>
    /// Components are added in the order given, which is the order in which GetComponent and the
    /// frame loop meet them.
    /// </summary>
    static GameObject Obj(string name, float x, float y, float z, params Component[] parts)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y, z);
        foreach (Component part in parts) o.AddComponent(part);
        return o;
    }

    // An item the player can point at: a small box with a tag.
    static GameObject Item(string name, string tag, float x, float y, float z, float size, Transform parent = null)
    {
        // Each item gets a cubic Collider of the given size and an Animation; the parent is set
        // after the position, so later moves of the parent carry the item along.
        GameObject o = Obj(name, x, y, z, new Collider { size = new Vector3(size, size, size) }, new Animation());
        o.tag = tag;
        o.transform.parent = parent;
        return o;
    }

    static Texture2D Tex(string name) => new Texture2D(32, 32) { name = name };
    static AudioClip Clip(string name) => new AudioClip { name = name };
    static Material Mat(string name) => new Material { name = name };

    /// <summary>
    /// One fade texture is shared by HouseFade and OpeningSequence on the Fader object; every scene
    /// calls this, so Fader and Transitioner always exist.
    /// </summary>
    static void Common(Texture2D fade, HouseFade houseFade, OpeningSequence opening)
    {
        opening.theTexture = houseFade.theTexture = fade;
        Obj("Fader", 0, 0, 0, houseFade, opening);
        Obj("Transitioner", 0, 0, 0, new Levels());
    }

    static void Menu()
    {
        Texture2D cursor = Tex("cursorStandard");
        Obj("MenuCamera", 0, 0, 0, new Camera(), new Animation(), new AudioSource { clip = Clip("menuMusic"), isPlaying = true }, new MenuSequence());
        Obj("Title", 0, 0, 0, new GUIText { text = "title" });
        Obj("Menu", 0, 0, 0, new Menu { menuSkin = new GUISkin(), col = new Color(0.6f, 0.1f, 0.1f), cursorStandard = cursor, cursorPickup = Tex("cursorPickup"), cursorImage = cursor });
        Common(Tex("fade"), new HouseFade(), new OpeningSequence());
        Obj("Spinner", 0, 0, 5, new rotater { xSpeed = 30, ySpeed = 20, zSpeed = 10 });
        Obj("ManualSpinner", 2, 0, 5, new rotater { xSpeed = 90, ySpeed = 90, manual = true });
        GameObject spark = Obj("Spark", 0, 0, 5);
        var emitter = new ParticleEmitter();
        // Four live particles with energies 5, 12, 8 and 15, each placed at an x equal to its
        // energy.
        foreach (float energy in new[] { 5f, 12f, 8f, 15f }) emitter.live.Add(new Particle { energy = energy, position = new Vector3(energy, 0, 5) });
        Obj("Sparks", 0, 0, 5, emitter, new findcollideparticles { explosionObject = spark.transform });
    }

    static void Bedroom()
    {
        GameObject player = Obj("First Person Controller", 0, 0, 0, new Collider());
        var mainCam = new Camera();
        // The Main Camera is a child of the player, so walk, which moves the player, carries the
        // camera the same distance.
        Obj("Main Camera", 0, 0, 0, mainCam, new AudioSource { clip = Clip("music"), isPlaying = true }).transform.parent = player.transform;
        // The inventory camera starts disabled, which leaves the Main Camera as the only enabled
        // camera at load.
        var invCam = new Camera { enabled = false };
        Obj("InventoryCamera", 0, 3, -3, invCam, new Animation());
        GameObject bag = Obj("bag", 0, 3, -1, new Animation()), girl = Obj("girl", 0, 3, -1.5f, new Animation());
        Obj("CentrePos", 0, 0, 0);

        // The items stand in a plane four units ahead of the centre, half a unit apart.
        string[] statics = { "Calendar", "Painting", "Window", "Doodle", "TV", "Wardrobe", "RoomDoor", "Bed", "Desk", "Teddy", "largeDrawer3",
            "ruler", "glue", "paperOne", "paperTwo", "Photo (Girl)" };
        // at[i] holds the x and y of statics[i], so both arrays must keep the same length and
        // order: TV, at index 4, stands at (0, 1, 4).
        float[,] at = { { -2, 1 }, { -1.5f, 1 }, { -1, 1 }, { -0.5f, 1 }, { 0, 1 }, { 0.5f, 1 }, { 1, 1 }, { -2, 0.5f }, { -1.5f, 0.5f }, { -1, 0.5f }, { 1.5f, 0.5f },
            { -2, 0 }, { -1.5f, 0 }, { -1, 0 }, { -0.5f, 0 }, { 0, 0 } };
        for (int i = 0; i < statics.Length; i++) Item(statics[i], "Static", at[i, 0], at[i, 1], 4, 0.3f);
        Item("diary", "Action", -0.5f, 0.5f, 4, 0.3f);
        Item("diary2", "Action", 0, 0.5f, 4, 0.3f);
        GameObject photoBoy = Item("Photo (Boy)", "Action", 0.5f, 0.5f, 4, 0.3f);
        // Photo (Boy) and the Letter start inactive, so GameObject.Find cannot reach them;
        // FadeTexture is handed both directly.
        photoBoy.active = false;
        GameObject letter = Item("Letter", "Action", 0.4f, -0.6f, 0.5f, 0.2f);
        letter.active = false;
        Item("smallKey", "Collectible", 0.5f, 0, 4, 0.3f);
        // Drawer slides the named drawer; the part clicked is its child, under the caption's name.
        string[] drawers = { "large-drawer 1", "large-drawer 4", "small-drawer 1", "small-drawer 2", "bedside-drawer" };
        string[] parts = { "largeDrawer1", "largeDrawer4", "smallDrawer1", "smallDrawer2", "bedsideDrawer" };
        float[,] drawerAt = { { 1.5f, 1 }, { 1, 0.5f }, { 2, 1 }, { 2, 0.5f }, { 1, 0 } };
        // The drawer object with its Drawer script is built first, as an argument, and the tagged
        // part becomes its child at the same spot; index 1, largeDrawer4, is tagged Puzzle rather
        // than Drawer.
        for (int i = 0; i < drawers.Length; i++)
            Item(parts[i], i == 1 ? "Puzzle" : "Drawer", drawerAt[i, 0], drawerAt[i, 1], 4, 0.3f, Obj(drawers[i], drawerAt[i, 0], drawerAt[i, 1], 4, new Drawer()).transform);
        // The chest and the jewel box are parents with an Animation, and their clickable parts are
        // Static children.
        GameObject chest = Obj("chest", -2, -0.5f, 4, new Animation());
        Item("chestCase", "Static", -2, -0.5f, 4, 0.3f, chest.transform);
        GameObject jewelBox = Obj("jewel box", -1, -0.5f, 4, new Animation());
        Item("caseCover", "Static", -1, -0.5f, 4, 0.3f, jewelBox.transform);
        Item("jewel", "Static", -0.5f, -0.5f, 4, 0.2f);
        Obj("JewelCasePosition", 1, -0.5f, 4);
        Obj("JewelPosition", 1.5f, -0.5f, 4);
        GameObject newspaper = Obj("newspaper", -1.5f, 0.5f, 4);
        // The newspaper starts inactive and reaches Puzzles only through its field.
        newspaper.active = false;

        var caption = Obj("Caption", 0, 0, 0, new GUIText(), new Captions { rain = Clip("rain") }, new Puzzles { newspaper = newspaper, thumpSound = Clip("thump") });
        Obj("docText", 0, 0, 0, new GUIText());
        Texture2D fade = Tex("fade");
        Common(fade, new HouseFade(), new OpeningSequence { bag = bag, girl = girl, mainCam = mainCam, cutsceneCam = invCam });
        // Fader comes from Common above and is found by name, and GameObject.Find returns only an
        // active object. blankText and theTexture are two separate blank textures.
        GameObject.Find("Fader").AddComponent(new FadeTexture { blankText = Tex("blank"), theTexture = Tex("blank"), diary1 = Tex("diary1"), diary2 = Tex("diary2"),
            photoHalf1 = Tex("photoHalf1"), photoHalf2 = Tex("photoHalf2"), paperWhole = Tex("paperWhole"), letter = Tex("letter"), photoBoy = photoBoy, theLetter = letter });
        GameObject[] slots = new GameObject[4];
        for (int i = 0; i < slots.Length; i++) slots[i] = Obj("Slot" + (i + 1), 0, 0, 0, new Slot { available = true, content = "" });
        Obj("Inventory", 0, 0, 0, new Inventory { slots = slots });
        AudioClip footStep = Clip("footStep");
        // The same footStep clip object serves both the player's AudioSource and PlayerCollisions.
        player.AddComponent(new AudioSource { clip = footStep });
        // PlayerCollisions and OpeningSequence share the disabled InventoryCamera as their
        // cutscene camera.
        player.AddComponent(new PlayerCollisions { mainCam = mainCam, cutsceneCam = invCam, cursorStandard = Tex("cursorStandard"), cursorPickup = Tex("cursorPickup"),
            hintStyle = new GUIStyle(), footStep = footStep, docOpen = Clip("docOpen"), collect = Clip("collect"), drawMove = Clip("drawMove"), bagOpen = Clip("bagOpen"),
            moveSound = Clip("moveSound") });
    }

    static void Intro()
    {
        var mainCam = new Camera();
        Obj("Main Camera", 0, 0, 0, mainCam, new AudioSource());
        var cutsceneCam = new Camera { enabled = false };
        Obj("CutsceneCamera", 0, 2, -5, cutsceneCam, new Animation());
        Obj("Caption", 0, 0, 0, new GUIText());
        Common(Tex("fade"), new HouseFade(), new OpeningSequence());
        Obj("FlashBack", 0, 0, 0, new FlashBackSequence { girlTorch = Mat("girlTorch"), girlFlare = Mat("girlFlare"), mainCam = mainCam, cutsceneCam = cutsceneCam });
    }

    // Both houses share one plan; HouseCaptions tells them apart by the scene's index.
    static void House()
    {
        var mainCam = new Camera();
        Obj("Main Camera", 0, 0, 0, mainCam, new AudioSource());
        // The items stand in a plane ten units ahead of the camera, a unit and a half apart.
        string[,] items = {
            { "table", "Static" }, { "Fridge", "Static" }, { "Sink", "Static" }, { "Stove", "Static" }, { "StoveCabinet", "Static" },
            { "BasementDoor", "Static" }, { "Room Top Stairs", "Static" }, { "Rubbish", "Static" }, { "OtherRoom", "Static" }, { "BedroomBackDoor", "Static" },
            { "TV1", "Static" }, { "Clock", "Static" }, { "Chain", "Static" }, { "Cell Cage", "Static" }, { "Loo", "Static" }, { "Altar", "Static" },
            { "DoorHole", "Action" }, { "BasementStairs", "Action" }, { "GroundStairsBase", "Action" }, { "StairsTop", "Action" }, { "FloorHole", "Action" },
            { "keyOne", "Collectible" }, { "keyTwo", "Collectible" }, { "BedroomDoor", "Door" }, { "BathroomDoor", "Door" } };
        // Items fill a grid five wide in array order: i % 5 picks the column and i / 5 the row, so
        // table (i 0) stands at (-3, -3, 10), Rubbish (i 7) at (0, -1.5, 10) and the last item (i
        // 24) at (3, 3, 10).
        for (int i = 0; i < items.GetLength(0); i++) Item(items[i, 0], items[i, 1], -3 + 1.5f * (i % 5), -3 + 1.5f * (i / 5), 10, 0.5f);
        // Camera zones, behind the camera and out of its view, each with its camera angle.
        int[] spots = { 9, 15, 26, 33, 40, 90 };
        // Each CameraSpot is a 2-unit box at x = 5i, z = -20, with a child CamAngle at (0, 0, -1 -
        // i); every angle bears the same name, so a lookup by name finds only the first.
        for (int i = 0; i < spots.Length; i++)
            Obj("CamAngle", 0, 0, -1 - i, new Animation()).transform.parent =
                Item("CameraSpot" + spots[i], "Camera", 5 * i, 0, -20, 2).transform;
        // Only the spots carry the Camera tag, so only they are made triggers here, after all the
        // items exist; Engine.Triggers sends OnTriggerEnter to the player's scripts when the
        // player is walked onto one.
        foreach (GameObject zone in Engine.objects.FindAll(o => o.tag == "Camera")) zone.GetComponent<Collider>().isTrigger = true;
        string[] markers = { "CrawlPos", "BasementPos", "UpstairsPos", "DownstairsPos", "JumpDownPos", "ChildEndPos" };
        // Six empty markers at x = 0, -5 and on down to -25, all at z = -30.
        for (int i = 0; i < markers.Length; i++) Obj(markers[i], -5 * i, 0, -30);
        GameObject player = Obj("Player", 0, 0, -10, new Collider(), new AudioSource { clip = Clip("footStep") },
            new ThirdPersonCollisions { mainCam = mainCam, cursorStandard = Tex("cursorStandard"), cursorPickup = Tex("cursorPickup"), hintStyle = new GUIStyle(),
                fireClip = Clip("fire"), pickUp = Clip("pickUp") });
        // The man starts inactive at the same height as the child and the girl, and HousePuzzles
        // gets him through its field.
        GameObject man = Obj("man", 3, -4.5f, 10, new Animation());
        man.active = false;
        Obj("House", 0, 0, 0, new HousePuzzles { girlTorch = Mat("girlTorch"), girlFlare = Mat("girlFlare"), player = player,
            child = Obj("child", 0, -4.5f, 10, new Animation()), girl = Obj("girl", -3, -4.5f, 10, new Animation()), man = man });
        Obj("Caption", 0, 0, 0, new GUIText(), new HouseCaptions());
        // docText starts disabled, so show lists it only once a script enables it.
        Obj("docText", 0, 0, 0, new GUIText { enabled = false });
        Common(Tex("fade"), new HouseFade { stairs = Clip("stairs"), tumble = Clip("tumble") }, new OpeningSequence());
        Obj("InUseIcon", 0, 0, 0, new GUITexture(), new HouseInUseIcon { keyOneTex = Tex("keyOneIcon"), KeyTwoTex = Tex("keyTwoIcon") });
        // Both lamp lights are objects of their own at the lamp's spot; GetComponent returns the
        // Light just added to each.
        Obj("Lamp", 0, 5, 10, new Flickering { lightOne = Obj("LampLight1", 0, 5, 10, new Light()).GetComponent<Light>(),
            lightTwo = Obj("LampLight2", 0, 5, 10, new Light()).GetComponent<Light>() });
    }
}
