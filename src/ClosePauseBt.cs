/// <summary>
/// Resume button: a touch over the texture, or a mouse press over it, dims the texture and calls
/// UnPauseTheGame on the linked PauseManager.
/// </summary>
public class ClosePauseBt : UnityEngine.MonoBehaviour {
    public PauseManager pManager;
    public ClosePauseBt() {
    }
    public virtual void Start() {
    }
    public virtual void Update() {
        UnityEngine.Touch[] touches = UnityEngine.Input.touches;
        for (int i = 0; i < touches.Length; i++) {
            UnityEngine.Touch touch = touches[i];
            // With no phase check, this calls unPauseGame in every frame that a touch stays over
            // the button.
            if (this.guiTexture.HitTest(touch.position)) {
                UnityEngine.Color color = this.guiTexture.color;
                color.a = 0.25f;
                this.guiTexture.color = color;
                this.unPauseGame();
            }
        }
        if (UnityEngine.Input.GetMouseButtonDown(0) && this.guiTexture.HitTest(UnityEngine.Input.mousePosition)) {
            UnityEngine.Color color3 = this.guiTexture.color;
            color3.a = 0.2f;
            this.guiTexture.color = color3;
            this.unPauseGame();
        }
    }
    public virtual void unPauseGame() {
        this.pManager.UnPauseTheGame();
    }
}
