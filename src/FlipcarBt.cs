/// <summary>
/// Resets the scene object named Car. A touch over the texture, or a mouse press over it, calls
/// flipcar. flipcar lifts that object by 2 units, clears its rotation and then unpauses through the
/// linked PauseManager, so an object named Car must exist in the scene.
/// </summary>
public class FlipcarBt : UnityEngine.MonoBehaviour {
    public PauseManager pManager;
    public FlipcarBt() {
    }
    public virtual void Start() {
    }
    public virtual void Update() {
        UnityEngine.Touch[] touches = UnityEngine.Input.touches;
        for (int i = 0; i < touches.Length; i++) {
            UnityEngine.Touch touch = touches[i];
            if (this.guiTexture.HitTest(touch.position)) {
                UnityEngine.Color color = this.guiTexture.color;
                color.a = 0.25f;
                this.guiTexture.color = color;
                this.flipcar();
            }
        }
        if (UnityEngine.Input.GetMouseButtonDown(0) && this.guiTexture.HitTest(UnityEngine.Input.mousePosition)) {
            UnityEngine.Color color3 = this.guiTexture.color;
            color3.a = 0.2f;
            this.guiTexture.color = color3;
            this.flipcar();
        }
    }
    public virtual void flipcar() {
        UnityEngine.Color color = this.guiTexture.color;
        color.a = 1;
        this.guiTexture.color = color;
        UnityEngine.GameObject gameObject = UnityEngine.GameObject.Find("Car");
        // Only y changes, by 2, so the car keeps its x and z position.
        gameObject.transform.position = new UnityEngine.Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 2, gameObject.transform.position.z);
        // The identity rotation leaves the car level and facing world +z, whatever its heading was
        // before.
        gameObject.transform.rotation = UnityEngine.Quaternion.identity;
        this.pManager.UnPauseTheGame();
    }
}
