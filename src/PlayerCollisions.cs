/// <summary>
/// Handles the player's mouse and keys through a string state in gameMode: "Main" for looking at
/// and using items, "Document" while a read item is shown, and "Inventory" while the bag view is
/// open. Start sets "Main" only when the SaveGame pref is not 1. Update raycasts from mainCam under
/// the mouse, sets mouseMode for the cursor, and sends clicks to the Captions, Inventory,
/// FadeTexture, Drawer and Levels components it finds by name. OnGUI draws the cursor from
/// mouseMode and the Esc help panel.
/// </summary>
[System.Serializable]
public class PlayerCollisions : UnityEngine.MonoBehaviour {
    public UnityEngine.Camera mainCam;
    public UnityEngine.Camera cutsceneCam;
    public string gameMode;
    public string inUse;
    public bool invOpen;
    public string mouseMode;
    public UnityEngine.Texture cursorStandard;
    public UnityEngine.Texture cursorPickup;
    public UnityEngine.Texture cursorImage;
    /// <summary>
    /// Start sets this to 5, overriding any inspector value; the raycast only reaches items within
    /// that distance.
    /// </summary>
    public int rayLenght;
    public float timer;
    public float startTime;
    public bool mouseActive;
    public bool showHelp;
    public UnityEngine.GUIStyle hintStyle;
    public UnityEngine.AudioClip footStep;
    public UnityEngine.AudioClip docOpen;
    public UnityEngine.AudioClip collect;
    public UnityEngine.AudioClip drawMove;
    public UnityEngine.AudioClip bagOpen;
    public UnityEngine.AudioClip moveSound;
    public PlayerCollisions() {
    }
    public virtual void Start() {
        UnityEngine.GameObject.Find("Caption").GetComponent<UnityEngine.GUIText>().enabled = false;
        UnityEngine.GameObject.Find("docText").GetComponent<UnityEngine.GUIText>().enabled = false;
        mouseMode = "standard";
        UnityEngine.Screen.showCursor = false;
        // Menu's New Game stores 1 here, and then mouse use stays off until other code, such as
        // OpeningSequence.launch, sets "Main" and mouseActive.
        if (UnityEngine.PlayerPrefs.GetInt("SaveGame") != 1) {
            gameMode = "Main";
            mouseActive = true;
        }
        // This is the text "null", not a null reference.
        inUse = "null";
        rayLenght = 5;
        invOpen = false;
        showHelp = false;
    }
    /// <summary>
    /// While a document is shown the room's items answer no clicks; closing it gives them back.
    /// </summary>
    public virtual void mouseDisable() => mouseActive = false;
    /// <summary>
    /// In "Main" mode the ray from mainCam at the mouse picks the item: Fire1 examines it, Fire2
    /// takes a Collectible, reads an Action item or slides a Drawer. In "Document" mode the next
    /// click closes the document; Fire3 opens and closes the inventory view.
    /// </summary>
    public virtual void Update() {
        UnityEngine.GameObject caption = UnityEngine.GameObject.Find("Caption");
        Captions captions = caption.GetComponent<Captions>();
        FadeTexture fader = UnityEngine.GameObject.Find("Fader").GetComponent<FadeTexture>();
        UnityEngine.RaycastHit hit;
        // The ray is cast only in "Main" with mouseActive, and only hits within rayLenght count.
        if (gameMode == "Main" && mouseActive && UnityEngine.Physics.Raycast(mainCam.ScreenPointToRay(UnityEngine.Input.mousePosition), out hit, rayLenght)) {
            UnityEngine.GameObject item = hit.collider.gameObject;
            // OnGUI reads mouseMode to choose the pick-up or standard cursor texture.
            mouseMode = item.tag == "Collectible" || item.tag == "Action" || item.tag == "Drawer" ? "pick-up" : "standard";
            // GetButtonUp is true only in the frame the button is released, so each click acts
            // once.
            if (UnityEngine.Input.GetButtonUp("Fire1")) {
                captions.setMessage(item.name);
                caption.GetComponent<UnityEngine.GUIText>().enabled = true;
                captions.startTimer();
            }
            if (UnityEngine.Input.GetButtonUp("Fire2") && item.tag == "Collectible") {
                Inventory inventory = UnityEngine.GameObject.Find("Inventory").GetComponent<Inventory>();
                int slot = inventory.getSlot();
                // A full inventory (slot 0) takes nothing.
                if (slot > 0) {
                    audio.PlayOneShot(collect);
                    // slots is indexed with slot - 1, so getSlot's slot numbers start at 1.
                    Slot free = inventory.slots[slot - 1].GetComponent<Slot>();
                    free.content = item.name;
                    free.available = false;
                    // Only the item's name is kept in the slot; the object itself leaves the
                    // scene.
                    Destroy(item);
                }
            }
            if (UnityEngine.Input.GetButtonUp("Fire2") && item.tag == "Action") {
                audio.PlayOneShot(docOpen);
                fader.setPicture(item.name);
                fader.fadeIn();
                captions.StartCoroutine(captions.setDocument(item.name));
                gameMode = "Document";
                // With mouseActive off, the raycast branch stops running until the document
                // closes.
                mouseDisable();
            }
            if (UnityEngine.Input.GetButtonUp("Fire2") && item.tag == "Drawer") {
                // The part clicked is a child of the drawer that slides.
                audio.PlayOneShot(drawMove);
                // resetTime is called before move is set, so the slide is timed from this click.
                Drawer drawer = item.transform.parent.GetComponent<Drawer>();
                drawer.resetTime();
                drawer.move = true;
            }
        } else if (gameMode == "Main") mouseMode = "standard";
        else if (gameMode == "Document" && (UnityEngine.Input.GetButtonUp("Fire1") || UnityEngine.Input.GetButtonUp("Fire2"))) {
            fader.reset();
            UnityEngine.GameObject.Find("docText").GetComponent<UnityEngine.GUIText>().enabled = false;
            gameMode = "Main";
            mouseActive = true;
            // Robbie's photo, once read, starts the first flashback.
            Puzzles puzzles = caption.GetComponent<Puzzles>();
            if (puzzles.flashOneActivate && !puzzles.flashOneComplete) {
                Levels levels = UnityEngine.GameObject.Find("Transitioner").GetComponent<Levels>();
                levels.StartCoroutine(levels.NextLevel());
            }
        }
        // Opening sets gameMode to "Inventory", so this first branch cannot run again until the
        // second branch closes the view.
        if (UnityEngine.Input.GetButtonUp("Fire3") && gameMode == "Main") {
            gameMode = "Inventory";
            invOpen = true;
            StartCoroutine(InvAnimIn());
        } else if (UnityEngine.Input.GetButtonUp("Fire3") && invOpen) {
            // Closing swaps the cameras straight back; the opening animations started by InvAnimIn
            // are not played in reverse here.
            mainCam.enabled = true;
            cutsceneCam.enabled = false;
            gameMode = "Main";
            invOpen = false;
        }
        // A press on either axis starts the footstep source, and any release stops it, even while
        // the other axis is still held.
        if ((UnityEngine.Input.GetButtonDown("Horizontal") || UnityEngine.Input.GetButtonDown("Vertical")) && !GetComponent<UnityEngine.AudioSource>().isPlaying) GetComponent<UnityEngine.AudioSource>().Play();
        if (UnityEngine.Input.GetButtonUp("Horizontal") || UnityEngine.Input.GetButtonUp("Vertical")) GetComponent<UnityEngine.AudioSource>().Stop();
        // Esc only opens the panel; OnGUI's Done button is what clears showHelp.
        if (UnityEngine.Input.GetButtonUp("Esc")) showHelp = true;
    }
    /// <summary>
    /// The texture cursor at the mouse, and while showHelp the panel with Done and Quit.
    /// </summary>
    public virtual void OnGUI() {
        cursorImage = mouseMode == "pick-up" ? cursorPickup : cursorStandard;
        UnityEngine.Vector3 mousePos = UnityEngine.Input.mousePosition;
        if (showHelp) {
            // At 1920x1080 the panel is 1248x702 at (240, 216); Done sits at (249.6, 561.6) and
            // Quit at (748.8, 561.6) inside it.
            UnityEngine.Rect hintButton = new UnityEngine.Rect(UnityEngine.Screen.width * 0.125f, UnityEngine.Screen.height * 0.2f, UnityEngine.Screen.width * 0.65f, UnityEngine.Screen.height * 0.65f);
            UnityEngine.GUILayout.BeginArea(hintButton);
            UnityEngine.GUI.Box(new UnityEngine.Rect(0, 0, hintButton.width, hintButton.height), string.Empty, hintStyle);
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(hintButton.width * 0.2f, hintButton.height * 0.8f, hintButton.width * 0.125f, hintButton.height * 0.08f), "Done")) showHelp = false;
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(hintButton.width * 0.6f, hintButton.height * 0.8f, hintButton.width * 0.125f, hintButton.height * 0.08f), "Quit")) StartCoroutine(quit());
            UnityEngine.GUILayout.EndArea();
        }
        // The mouse y is flipped because GUI rects count from the top of the screen.
        UnityEngine.GUI.Label(new UnityEngine.Rect(mousePos.x, UnityEngine.Screen.height - mousePos.y, cursorImage.width, cursorImage.height), cursorImage);
    }
    public virtual System.Collections.IEnumerator InvAnimIn() {
        UnityEngine.GameObject inventoryCamera = UnityEngine.GameObject.Find("InventoryCamera");
        UnityEngine.GameObject bag = UnityEngine.GameObject.Find("bag");
        UnityEngine.GameObject girl = UnityEngine.GameObject.Find("girl");
        // The camera animation starts at once and the cameras switch in the same frame; the bag
        // and girl animations follow half a second later.
        inventoryCamera.animation.Play("InventoryIn");
        mainCam.enabled = false;
        cutsceneCam.enabled = true;
        audio.PlayOneShot(bagOpen);
        yield return new UnityEngine.WaitForSeconds(0.5f);
        bag.animation.Play("OpenBag");
        girl.animation.Play("openBag");
    }
    public virtual System.Collections.IEnumerator quit() {
        // The fade runs for one second before scene 0, the first scene in the build list, is
        // loaded.
        UnityEngine.GameObject.Find("Fader").GetComponent<HouseFade>().fadeIn();
        yield return new UnityEngine.WaitForSeconds(1);
        UnityEngine.Application.LoadLevel(0);
    }
}
