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
        ((UnityEngine.Behaviour)(UnityEngine.GUIText)(object)UnityEngine.GameObject.Find("Caption").GetComponent(typeof(UnityEngine.GUIText))).enabled = false;
        ((UnityEngine.Behaviour)(UnityEngine.GUIText)(object)UnityEngine.GameObject.Find("docText").GetComponent(typeof(UnityEngine.GUIText))).enabled = false;
        // As in Menu, the system cursor is hidden and a texture cursor is used.
        mouseMode = "standard";
        UnityEngine.Screen.showCursor = false;
        // SaveGame is 1 after New Game from the menu, so this branch runs only when that flag is
        // missing or holds another value; otherwise gameMode and mouseActive keep their inspector
        // values.
        if (UnityEngine.PlayerPrefs.GetInt("SaveGame") != 1) {
            gameMode = "Main";
            mouseActive = true;
        }
        // The literal string "null" marks that nothing is in use, not a null reference.
        inUse = "null";
        rayLenght = 5;
        invOpen = false;
        showHelp = false;
    }
    /// <summary>
    /// Switches to cutsceneCam at once, then waits half a second before the bag and girl animations
    /// so they follow the camera move; needs objects named InventoryCamera, bag and girl.
    /// </summary>
    public virtual System.Collections.IEnumerator InvAnimIn() {
        UnityEngine.GameObject cc = UnityEngine.GameObject.Find("InventoryCamera");
        UnityEngine.GameObject bag = UnityEngine.GameObject.Find("bag");
        UnityEngine.GameObject girl = UnityEngine.GameObject.Find("girl");
        cc.animation.Play("InventoryIn");
        ((UnityEngine.Behaviour)mainCam).enabled = false;
        ((UnityEngine.Behaviour)cutsceneCam).enabled = true;
        ((UnityEngine.Component)this).audio.PlayOneShot(bagOpen);
        yield return new UnityEngine.WaitForSeconds(0.5f);
        bag.animation.Play("OpenBag");
        girl.animation.Play("openBag");
    }
    public virtual System.Collections.IEnumerator quit() {
        ((HouseFade)(object)UnityEngine.GameObject.Find("Fader").GetComponent(typeof(HouseFade))).fadeIn();
        yield return new UnityEngine.WaitForSeconds((float)1);
        // Scene 0 is the first scene in the build order, reached after the one-second fade.
        UnityEngine.Application.LoadLevel(0);
    }
}
