/// <summary>
/// Home button: a touch beginning over the texture, or a mouse press over it, calls
/// unPauseAndRestart.
/// </summary>
public class HomeBt : UnityEngine.MonoBehaviour {
    public PauseManager pManager;
    public LevelManager levelmanager;
    public HomeBt() {
    }
    public virtual void Update() {
        UnityEngine.Touch[] touches = UnityEngine.Input.touches;
        for (int i = 0; i < touches.Length; i++) {
            UnityEngine.Touch touch = touches[i];
            if (this.guiTexture.HitTest(touch.position) && UnityEngine.TouchPhase.Began == touches[i].phase) {
                UnityEngine.Color color = this.guiTexture.color;
                color.a = 0.2f;
                this.guiTexture.color = color;
                this.unPauseAndRestart();
            }
        }
        if (UnityEngine.Input.GetMouseButtonDown(0) && this.guiTexture.HitTest(UnityEngine.Input.mousePosition)) {
            UnityEngine.Color color3 = this.guiTexture.color;
            color3.a = 0.2f;
            this.guiTexture.color = color3;
            this.unPauseAndRestart();
        }
    }
    public virtual void unPauseAndRestart() {
        // Clears the started flag and unpauses before leaving. It then routes to HomeGame through
        // the loading scene by way of GameManager.levelToLoad.
        LevelManager.gameStarted = false;
        this.pManager.UnPauseTheGame();
        GameManager.levelToLoad = "HomeGame";
        UnityEngine.Application.LoadLevel("loading");
    }
}
