/// <summary>
/// Spins this object about its own up axis at speed degrees per second; 6 gives one turn per
/// minute.
/// </summary>
public class AutoRotate : UnityEngine.MonoBehaviour {
    public float speed;
    public AutoRotate() {
        this.speed = 6;
    }
    public virtual void Start() {
    }
    public virtual void Update() {
        this.transform.Rotate(UnityEngine.Vector3.up * (UnityEngine.Time.deltaTime * this.speed));
    }
}
