/// <summary>
/// Polls touches every frame and sets brake to 1 while any touch lies over this GUI texture, 0
/// otherwise. The reset at the top of Update clears it the frame the touch leaves; the texture
/// shows alpha 0.75 when pressed and 0.2 when released.
/// </summary>
public class BrakeBt : UnityEngine.MonoBehaviour {
    public int brake;
    public BrakeBt() {
    }
    public virtual void Update() {
        this.brake = 0;
        UnityEngine.Color color = this.guiTexture.color;
        color.a = 0.2f;
        this.guiTexture.color = color;
        UnityEngine.Touch[] touches = UnityEngine.Input.touches;
        for (int i = 0; i < touches.Length; i++) {
            UnityEngine.Touch touch = touches[i];
            if (this.guiTexture.HitTest(touch.position)) {
                UnityEngine.Color color3 = this.guiTexture.color;
                color3.a = 0.75f;
                this.guiTexture.color = color3;
                this.brake = 1;
            }
        }
    }
}
