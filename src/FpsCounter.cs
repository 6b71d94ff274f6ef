/// <summary>
/// Shows the frame rate in this object's GUIText, averaged over updateInterval seconds. It disables
/// itself at start when no GUIText is attached.
/// </summary>
public class FpsCounter : UnityEngine.MonoBehaviour {
    public float updateInterval;
    private float accum;
    private int frames;
    private float timeleft;
    public FpsCounter() {
        this.updateInterval = 0.5f;
    }
    public virtual void Start() {
        if (!this.guiText) {
            UnityEngine.MonoBehaviour.print("FramesPerSecond needs a GUIText component!");
            this.enabled = false;
        } else {
            this.timeleft = this.updateInterval;
        }
    }
    public virtual void Update() {
        this.timeleft -= UnityEngine.Time.deltaTime;
        // Adds this frame's instant rate scaled by timeScale. At 60 fps with timeScale 1, each
        // frame adds 60 and the average shown is 60.00.
        this.accum += UnityEngine.Time.timeScale / UnityEngine.Time.deltaTime;
        this.frames++;
        if (0 >= this.timeleft) {
            this.guiText.text = (this.accum / this.frames).ToString("f2");
            this.timeleft = this.updateInterval;
            this.accum = 0;
            this.frames = 0;
        }
    }
}
