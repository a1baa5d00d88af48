/// <summary>
/// Runs the title screen: an immediate-mode GUI menu with a hand-drawn cursor, switching between
/// three panels (main buttons, controls text, credits) through three flags. Start shows the main
/// panel, hides the system cursor, tints the Title text, starts the Fader's OpeningSequence blend
/// and fills both text strings. The Controls, Credits and Done buttons each set one flag and clear
/// the other two. New Game and Continue run startGame, which checks and then sets
/// MenuSequence.gameStarted on MenuCamera, so only the first press acts and MenuSequence then
/// begins its zoom-out.
/// </summary>
[System.Serializable]
public class Menu : UnityEngine.MonoBehaviour {
    public UnityEngine.GUISkin menuSkin;
    public float areaWidth;
    public float areaHeight;
    public bool showingMenu;
    public bool showHelp;
    public bool showCredits;
    public string menuText;
    public string credits;
    public UnityEngine.Color col;
    public string mouseMode;
    public UnityEngine.Texture cursorStandard;
    public UnityEngine.Texture cursorPickup;
    /// <summary>
    /// OnGUI draws this at the mouse every frame, and nothing in this class assigns it, so it must
    /// be set in the inspector.
    /// </summary>
    public UnityEngine.Texture cursorImage;
    public Menu() {
    }
    public virtual void Start() {
        showingMenu = true;
        showHelp = false;
        showCredits = false;
        // With the system cursor hidden, OnGUI's cursorImage label is the only cursor the player
        // sees.
        UnityEngine.Screen.showCursor = false;
        UnityEngine.GameObject.Find("Title").GetComponent<UnityEngine.GUIText>().material.color = col;
        mouseMode = "standard";
        UnityEngine.GameObject.Find("Fader").GetComponent<OpeningSequence>().blendIn();
        setMenuText();
        setCredits();
    }
    public virtual void Update() {
    }
    public virtual void OnGUI() {
        UnityEngine.GUI.skin = menuSkin;
        float areaX;
        float areaY;
        UnityEngine.Vector3 mousePos = UnityEngine.Input.mousePosition;
        UnityEngine.Rect cursorRect;
        if (showingMenu) {
            // The box style belongs to the shared skin, so each panel sets its own font size
            // before drawing rather than relying on the last panel's value.
            menuSkin.box.fontSize = 20;
            // Screen.width is an int, so this divides as integers: 1366 / 5 gives 273, not 273.2.
            areaWidth = UnityEngine.Screen.width / 5;
            areaHeight = UnityEngine.Screen.height / 2.5f;
            // The area is centred at 55% of the width and half the height: at 1920x1080 it is
            // 384x432 at (864, 324).
            areaX = UnityEngine.Screen.width * 0.55f - areaWidth * 0.5f;
            areaY = UnityEngine.Screen.height * 0.5f - areaHeight * 0.5f;
            UnityEngine.GUILayout.BeginArea(new UnityEngine.Rect(areaX, areaY, areaWidth, areaHeight));
            // The menu stays visible while the game starts; startGame ignores the presses after the
            // first.
            if (UnityEngine.GUILayout.Button("New Game")) StartCoroutine(startGame(0));
            if (UnityEngine.GUILayout.Button("Continue")) StartCoroutine(startGame(1));
            if (UnityEngine.GUILayout.Button("Controls")) {
                showingMenu = false;
                showHelp = true;
                showCredits = false;
            }
            if (UnityEngine.GUILayout.Button("Credits")) {
                showingMenu = false;
                showHelp = false;
                showCredits = true;
            }
            if (UnityEngine.GUILayout.Button("Quit")) UnityEngine.Application.Quit();
            UnityEngine.GUILayout.EndArea();
        }
        if (showHelp) {
            // At 1920x1080 this is 960x540 at (480, 378); the Box and Button rects below are
            // relative to the area's top-left corner.
            UnityEngine.Rect helpArea = new UnityEngine.Rect(UnityEngine.Screen.width * 0.25f, UnityEngine.Screen.height * 0.35f, UnityEngine.Screen.width * 0.5f, UnityEngine.Screen.height * 0.5f);
            menuSkin.box.fontSize = 15;
            UnityEngine.GUILayout.BeginArea(helpArea);
            UnityEngine.GUI.Box(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width * 0.5f, UnityEngine.Screen.height * 0.5f), menuText);
            // At 1920x1080 the Done button sits at (384, 459) in the area, 120 wide and 54 high.
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(helpArea.width * 0.4f, helpArea.height * 0.85f, helpArea.width * 0.125f, helpArea.height * 0.1f), "Done")) {
                showingMenu = true;
                showHelp = false;
                showCredits = false;
            }
            UnityEngine.GUILayout.EndArea();
        }
        if (showCredits) {
            menuSkin.box.fontSize = 20;
            // This area is shorter than the help area (0.35 of the height instead of 0.5), so
            // Done's fractions differ: at 1080 high it is 378, and Done sits at y 264.6.
            UnityEngine.Rect creditsArea = new UnityEngine.Rect(UnityEngine.Screen.width * 0.25f, UnityEngine.Screen.height * 0.35f, UnityEngine.Screen.width * 0.5f, UnityEngine.Screen.height * 0.35f);
            UnityEngine.GUILayout.BeginArea(creditsArea);
            UnityEngine.GUI.Box(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width * 0.5f, UnityEngine.Screen.height * 0.5f), credits);
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(creditsArea.width * 0.4f, creditsArea.height * 0.7f, creditsArea.width * 0.125f, creditsArea.height * 0.2f), "Done")) {
                showingMenu = true;
                showHelp = false;
                showCredits = false;
            }
            UnityEngine.GUILayout.EndArea();
        }
        // Input.mousePosition counts y from the bottom and GUI rects from the top, so y is
        // flipped: a mouse at y 100 on a 1080-high screen draws at 980.
        cursorRect = new UnityEngine.Rect(mousePos.x, UnityEngine.Screen.height - mousePos.y, cursorImage.width, cursorImage.height);
        UnityEngine.GUI.Label(cursorRect, cursorImage);
        // GUI.depth orders this script's OnGUI against other scripts' OnGUI; lower values are
        // drawn on top.
        UnityEngine.GUI.depth = 2;
    }
    /// <summary>
    /// mod 0 is New Game and mod 1 is Continue; any other value does nothing. gameStarted is set
    /// before the first yield, so a second press during the wait returns at the first line.
    /// </summary>
    public virtual System.Collections.IEnumerator startGame(int mod) {
        if (UnityEngine.GameObject.Find("MenuCamera").GetComponent<MenuSequence>().gameStarted) yield break;
        if (mod == 0) {
            UnityEngine.GameObject.Find("MenuCamera").GetComponent<MenuSequence>().gameStarted = true;
            string level = null;
            // New Game starts the fade first and then waits one second before loading, so the load
            // happens behind the fade.
            UnityEngine.GameObject.Find("Fader").GetComponent<HouseFade>().fadeIn();
            yield return new UnityEngine.WaitForSeconds(1);
            level = "scene 2";
            // PlayerCollisions.Start reads this key: at 1 it leaves gameMode and mouseActive
            // unset, so the new scene must hand control to the player itself.
            UnityEngine.PlayerPrefs.SetInt("SaveGame", 1);
            UnityEngine.Application.LoadLevel(level);
        } else if (mod == 1) {
            UnityEngine.GameObject.Find("MenuCamera").GetComponent<MenuSequence>().gameStarted = true;
            // Continue waits one second before starting the fade, the reverse of New Game's order.
            yield return new UnityEngine.WaitForSeconds(1);
            UnityEngine.GameObject.Find("Fader").GetComponent<HouseFade>().fadeIn();
            // The coroutine runs on the Levels component, so its lifetime follows the Transitioner
            // object, not this menu.
            UnityEngine.GameObject.Find("Transitioner").GetComponent<Levels>().StartCoroutine(UnityEngine.GameObject.Find("Transitioner").GetComponent<Levels>().ContinueLevel());
        }
    }
    /// <summary>
    /// The tab runs push each action to the right of its key in the help box, which is drawn at
    /// font size 15.
    /// </summary>
    public virtual void setMenuText() => menuText = "Controls: \n\n W/A/S/D:\n\t\t\t\t\t\t\t\t\t\t\t\t\t\tMovement \n Space Bar:\n\t\t\t\t\t\t\t\t\t\t\t\t\t\tCrouch \n Left Mouse Click:\n\t\t\t\t\t\t\t\t\t\t\t\t\t\tExamine \n Right Mouse Click/ E:\n\t\t\t\t\t\t\t\t\t\t\t\t\t\tPick-Up/ Use / Open \n Middle Mouse Click / Return:\n\t\t\t\t\t\t\t\t\t\t\t \t\t \tInventory \n Escape:\n\t\t\t\t\t\t\t\t\t\t\t\t\t \tControls/ Hints / Quit";
    public virtual void setCredits() => credits = "\n Thanks for downloading MoutnView Creek (The Prelude). \n Game written, programmed, modelled \n and animated by Alex Rendanix. \n \n Contact: contact@mountview.example \n";
}
