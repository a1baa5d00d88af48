[System.Serializable]
public class OpeningSequence : UnityEngine.MonoBehaviour {
    private float StartTime;
    public UnityEngine.Texture2D theTexture;
    public bool blend;
    public bool block;
    public UnityEngine.GameObject bag;
    public UnityEngine.GameObject girl;
    public UnityEngine.Camera mainCam;
    public UnityEngine.Camera cutsceneCam;
    public OpeningSequence() {
    }
    public virtual void Start() => blend = false;
    public virtual void blendIn() {
        StartTime = UnityEngine.Time.time;
        blend = true;
    }
    public virtual void obscure() {
        StartTime = UnityEngine.Time.time;
        block = true;
    }
    /// <summary>
    /// The bedroom's opening at stage 1: the cutscene camera shows the girl and her bag behind the
    /// cover, the cover blends away, then mainCam comes back and the room is the player's.
    /// </summary>
    public virtual System.Collections.IEnumerator launch() {
        obscure();
        cutsceneCam.enabled = true;
        mainCam.enabled = false;
        girl.animation.Play("openingGirl");
        bag.animation.Play("openingBag");
        yield return new UnityEngine.WaitForSeconds(1);
        block = false;
        blendIn();
        yield return new UnityEngine.WaitForSeconds(2);
        mainCam.enabled = true;
        cutsceneCam.enabled = false;
        PlayerCollisions player = UnityEngine.GameObject.Find("First Person Controller").GetComponent<PlayerCollisions>();
        player.gameMode = "Main";
        player.mouseActive = true;
    }
    public virtual void Update() {
        // After 3 seconds the blend stops, but alpha already reaches 0 at 2 seconds, so the last
        // second draws a fully clear texture.
        if (!(UnityEngine.Time.time - StartTime < 3)) blend = false;
    }
    public virtual void OnGUI() {
        if (blend) {
            UnityEngine.GUI.color = UnityEngine.Color.white;
            // Lerp clamps its t, so alpha goes 1 at the start, 0.5 after 1 second, 0 from 2
            // seconds on.
            float alpha = UnityEngine.Mathf.Lerp(1, 0, (UnityEngine.Time.time - StartTime) / 2);
            UnityEngine.Color guiColor = UnityEngine.GUI.color;
            guiColor.a = alpha;
            UnityEngine.GUI.color = guiColor;
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), theTexture);
        }
        // Block is set by obscure and cleared by launch, so until then the texture covers the
        // screen every frame.
        if (block) UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), theTexture);
    }
}
