/// <summary>
/// Garage button: a touch beginning over the texture, or a mouse press over it, stores selectCar as
/// the next scene and loads the loading scene. Only the touch path also destroys the ad banner.
/// </summary>
public class GarageBT : UnityEngine.MonoBehaviour {
    public GarageBT() {
    }
    public virtual void Update() {
        // Alpha returns to 1 every frame, so the 0.2 dim lasts only for the frame of the press.
        UnityEngine.Color color = this.guiTexture.color;
        color.a = 1;
        this.guiTexture.color = color;
        UnityEngine.Touch[] touches = UnityEngine.Input.touches;
        for (int i = 0; i < touches.Length; i++) {
            UnityEngine.Touch touch = touches[i];
            if (this.guiTexture.HitTest(touch.position) && UnityEngine.TouchPhase.Began == touches[i].phase) {
                UnityEngine.Color color3 = this.guiTexture.color;
                color3.a = 0.2f;
                this.guiTexture.color = color3;
                GameManager.levelToLoad = "selectCar";
                UnityEngine.Application.LoadLevel("loading");
                AdMobAndroid.destroyBanner();
            }
        }
        if (UnityEngine.Input.GetMouseButtonDown(0) && this.guiTexture.HitTest(UnityEngine.Input.mousePosition)) {
            UnityEngine.Color color4 = this.guiTexture.color;
            color4.a = 0.2f;
            this.guiTexture.color = color4;
            GameManager.levelToLoad = "selectCar";
            UnityEngine.Application.LoadLevel("loading");
        }
    }
}
