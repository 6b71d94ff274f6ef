/// <summary>
/// Button that loads SceneToLoad through the loading scene. The first mouse hold or touch beginning
/// over the texture sets clicked, dims the texture and starts ChargeScene. ChargeScene plays
/// ClickSound, waits half a second and stores SceneToLoad as the next scene.
/// </summary>
public class LoadSceneBT : UnityEngine.MonoBehaviour {
    public string SceneToLoad;
    public UnityEngine.AudioSource ClickSound;
    public bool clicked;
    public LoadSceneBT() {
    }
    public virtual void Start() {
    }
    public virtual void Update() {
        // Alpha is reset each frame, so the 0.1 dim shows only in the frame of the press.
        UnityEngine.Color color3 = this.guiTexture.color;
        color3.a = 1;
        this.guiTexture.color = color3;
        // GetMouseButton is true in every held frame. The clicked latch, which nothing here
        // clears, limits presses to one coroutine.
        if (UnityEngine.Input.GetMouseButton(0) && this.guiTexture.HitTest(UnityEngine.Input.mousePosition) && false == this.clicked) {
            this.clicked = true;
            UnityEngine.Color color = this.guiTexture.color;
            color.a = 0.1f;
            this.guiTexture.color = color;
            this.StartCoroutine(this.ChargeScene(this.SceneToLoad));
        }
        UnityEngine.Touch[] touches = UnityEngine.Input.touches;
        for (int i = 0; i < touches.Length; i++) {
            UnityEngine.Touch touch = touches[i];
            if (this.guiTexture.HitTest(touch.position) && (UnityEngine.TouchPhase.Began == touches[i].phase && false == this.clicked)) {
                this.clicked = true;
                UnityEngine.Color color5 = this.guiTexture.color;
                color5.a = 0.1f;
                this.guiTexture.color = color5;
                this.StartCoroutine(this.ChargeScene(this.SceneToLoad));
            }
        }
    }
    public virtual System.Collections.IEnumerator ChargeScene(string levelToLoad) {
        this.ClickSound.Play();
        yield return new UnityEngine.WaitForSeconds(0.5f);
        GameManager.levelToLoad = this.SceneToLoad;
        UnityEngine.Application.LoadLevel("loading");
    }
}
