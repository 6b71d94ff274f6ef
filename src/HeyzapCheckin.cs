/// <summary>
/// Check-in button: when a touch begins over the texture, it dims to alpha 0.5, calls the plugin's
/// checkin and plays ClickSound. Mouse input is not handled here.
/// </summary>
public class HeyzapCheckin : UnityEngine.MonoBehaviour {
    public UnityEngine.AudioSource ClickSound;
    public HeyzapCheckin() {
    }
    public virtual void Start() {
    }
    public virtual void Update() {
        // The reset to full alpha each frame limits the dim to the frame of the touch.
        UnityEngine.Color color = this.guiTexture.color;
        color.a = 1;
        this.guiTexture.color = color;
        UnityEngine.Touch[] touches = UnityEngine.Input.touches;
        for (int i = 0; i < touches.Length; i++) {
            UnityEngine.Touch touch = touches[i];
            if (this.guiTexture.HitTest(touch.position) && UnityEngine.TouchPhase.Began == touches[i].phase) {
                UnityEngine.Color color3 = this.guiTexture.color;
                color3.a = 0.5f;
                this.guiTexture.color = color3;
                Heyzap.checkin();
                this.ClickSound.Play();
            }
        }
    }
}
