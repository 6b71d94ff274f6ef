public class ClosePauseBt : UnityEngine.MonoBehaviour {
    public PauseManager pManager;
    public ClosePauseBt() {
    }
    public virtual void Start() {
    }
    public virtual void Update() {
        UnityEngine.Touch[] touches = UnityEngine.Input.touches;
        for (int i = 0, i_unity_length = touches.Length; i < i_unity_length; i++) {
            UnityEngine.Touch touch = touches[i];
            // No phase check here, so a held touch calls unpause every frame.
            if (this.guiTexture.HitTest(touch.position)) {
                UnityEngine.Color color = this.guiTexture.color;
                float a = 0.25f;
                color.a = a;
                this.guiTexture.color = color;
                this.unPauseGame();
            }
        }
        // Runs on every platform, unlike the buy buttons.
        if (UnityEngine.Input.GetMouseButtonDown(0) && this.guiTexture.HitTest(UnityEngine.Input.mousePosition)) {
            UnityEngine.Color color3 = this.guiTexture.color;
            float a2 = 0.2f;
            color3.a = a2;
            this.guiTexture.color = color3;
            this.unPauseGame();
        }
    }
    public virtual void unPauseGame() {
        this.pManager.UnPauseTheGame();
    }
}
