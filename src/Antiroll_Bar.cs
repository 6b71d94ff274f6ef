/// <summary>
/// Acts as an anti-roll bar between two wheel colliders. Each physics step it compares how extended
/// each suspension is, then pushes the body at each grounded wheel in opposite directions by that
/// difference times AntiRoll.
/// </summary>
public class Antiroll_Bar : UnityEngine.MonoBehaviour {
    public UnityEngine.WheelCollider WheelL;
    public UnityEngine.WheelCollider WheelR;
    public float AntiRoll;
    public Antiroll_Bar() {
        this.AntiRoll = 5000;
    }
    public virtual void Update() {
    }
    public virtual void FixedUpdate() {
        UnityEngine.WheelHit wheelHit = new UnityEngine.WheelHit();
        float travelL = 1;
        float travelR = 1;
        bool groundHit = this.WheelL.GetGroundHit(out wheelHit);
        if (groundHit) {
            // Travel is the hit depth below the wheel centre minus the radius, over
            // suspensionDistance: 0 is fully compressed and 1 fully extended. A wheel with no
            // ground hit keeps 1.
            travelL = (-this.WheelL.transform.InverseTransformPoint(wheelHit.point).y - this.WheelL.radius) / this.WheelL.suspensionDistance;
        }
        bool groundHit2 = this.WheelR.GetGroundHit(out wheelHit);
        if (groundHit2) {
            travelR = (-this.WheelR.transform.InverseTransformPoint(wheelHit.point).y - this.WheelR.radius) / this.WheelR.suspensionDistance;
        }
        // Example: travelL 0.3, travelR 0.7 and AntiRoll 5000 give -2000, so the left wheel gets
        // 2000 along its up axis and the right wheel 2000 against it.
        float antiRollForce = (travelL - travelR) * this.AntiRoll;
        if (groundHit) {
            this.rigidbody.AddForceAtPosition(this.WheelL.transform.up * -antiRollForce, this.WheelL.transform.position);
        }
        if (groundHit2) {
            this.rigidbody.AddForceAtPosition(this.WheelR.transform.up * antiRollForce, this.WheelR.transform.position);
        }
    }
}
