/// <summary>
/// Cycles the menu camera through six animated shots, moving on every five seconds while
/// gameStarted is false. camPos wraps from 5 back to 0 by modulo. Once Menu.startGame sets
/// gameStarted, Update moves to 6 once, which plays the zoom-out and, a second later, fades the
/// music.
/// </summary>
[System.Serializable]
public class MenuSequence : UnityEngine.MonoBehaviour {
    public int camPos;
    public float StartTime;
    public bool gameStarted;
    public MenuSequence() {
    }
    public virtual void Start() {
        gameStarted = false;
        StartTime = UnityEngine.Time.time;
        camPos = 0;
        StartCoroutine(camSwitch(camPos));
    }
    public virtual void Update() {
        if (!gameStarted) {
            // With StartTime 10, the first switch happens at time 15; reset then restarts the
            // five-second count from that frame.
            if (!(UnityEngine.Time.time - StartTime < 5)) {
                camPos = (camPos + 1) % 6;
                StartCoroutine(camSwitch(camPos));
                reset();
            }
        } else if (camPos != 6) {
            // The zoom-out starts once; camPos 6 marks it as started.
            camPos = 6;
            StartCoroutine(camSwitch(camPos));
        }
    }
    public virtual void reset() => StartTime = UnityEngine.Time.time;
    public virtual System.Collections.IEnumerator camSwitch(int pos) {
        // Shots 0 to 5 only start an animation and end the coroutine; only 6 waits and goes on to
        // the music fade.
        if (pos == 0) animation.Play("MenuSide"); else if (pos == 1) animation.Play("MenuWindow"); else if (pos == 2) animation.Play("MenuLetter"); else if (pos == 3) animation.Play("MenuFace"); else if (pos == 4) animation.Play("MenuBooks"); else if (pos == 5) animation.Play("MenuBehind"); else if (pos == 6) {
            animation.Play("MenuZoomOut");
            yield return new UnityEngine.WaitForSeconds(1);
            StartCoroutine(FadeMusic());
        }
    }
    public virtual System.Collections.IEnumerator FadeMusic() {
        UnityEngine.AudioSource audioSource = GetComponent<UnityEngine.AudioSource>();
        // Lerp by deltaTime takes a small fraction of the remaining volume each frame (1.0 at 60
        // fps drops to about 0.983), so the volume never reaches 0 on its own; the loop stops
        // below 0.1 and snaps to 0.
        while (audioSource.volume > 0.1f) {
            audioSource.volume = UnityEngine.Mathf.Lerp(audioSource.volume, 0, UnityEngine.Time.deltaTime);
            yield return null;
        }
        audioSource.volume = 0;
    }
}
