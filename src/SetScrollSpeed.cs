/// <summary>
/// Each frame adds speed times elapsed seconds to a running total, negated when flipDirection is
/// set, and passes that total to the material's _EnvTimer property; a speed of 2 adds 2 per second.
/// </summary>
public class SetScrollSpeed : UnityEngine.MonoBehaviour {
    public bool flipDirection;
    public float speed;
    private float timer;
    public SetScrollSpeed() {
    }
    public virtual void Update() {
        this.timer = this.timer + (!this.flipDirection ? UnityEngine.Time.deltaTime * this.speed : UnityEngine.Time.deltaTime * -this.speed);
        this.renderer.material.SetFloat("_EnvTimer", this.timer);
    }
}
