/// <summary>
/// Orbits the camera around target at a 5-unit radius. It turns 30 degrees per second from a start
/// angle of -45 and eases toward a height of 1.25. It runs in LateUpdate and does nothing when no
/// target is set.
/// </summary>
public class CarCamAround : UnityEngine.MonoBehaviour {
    public UnityEngine.Transform target;
    private float distance;
    private float heightDamping;
    private float rotationDamping;
    private UnityEngine.Vector3 lastPos;
    private UnityEngine.Vector3 currentVelocity;
    private float wantedRotationAngle;
    public float rot;
    public CarCamAround() {
        this.distance = 5;
        this.heightDamping = 2;
        this.rotationDamping = 3;
        this.lastPos = UnityEngine.Vector3.zero;
        this.currentVelocity = UnityEngine.Vector3.zero;
    }
    public virtual void LateUpdate() {
        if (!this.target) {
            return ;
        }
        UnityEngine.Vector3 vector = (this.target.position - this.lastPos) / UnityEngine.Time.deltaTime;
        vector.y = 0;
        this.lastPos = this.target.position;
        this.rot += UnityEngine.Time.deltaTime;
        // rot is elapsed seconds, so after 3 s the angle is -45 - 90 = -135 degrees.
        this.wantedRotationAngle = -45 - this.rot * 30;
        float wantedHeight = 1.25f;
        float y = this.transform.eulerAngles.y;
        float currentHeight = this.transform.position.y;
        y = this.wantedRotationAngle;
        // Moves a deltaTime*2 fraction of the way from the current height to 1.25 each frame.
        currentHeight = UnityEngine.Mathf.Lerp(currentHeight, wantedHeight, UnityEngine.Time.deltaTime * this.heightDamping);
        UnityEngine.Quaternion q = UnityEngine.Quaternion.Euler(0, y, 0);
        UnityEngine.Vector3 vector2 = this.target.position;
        // The goal lies distance units behind the target along the yaw direction. The camera then
        // covers a deltaTime*10 fraction of the way to it each frame.
        vector2 = vector2 - q * UnityEngine.Vector3.forward * this.distance;
        vector2.y = currentHeight;
        this.transform.position = UnityEngine.Vector3.Lerp(this.transform.position, vector2, UnityEngine.Time.deltaTime * 10);
        UnityEngine.Vector3 position = this.target.position;
        position.y = 0;
        // Aims at the target's point on the y = 0 plane, not at the target itself.
        this.transform.LookAt(position);
    }
}
