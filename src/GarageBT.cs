public class GarageBT : UnityEngine.MonoBehaviour {
    public GarageBT() {
    }
    public virtual void Update() {
        UnityEngine.Color color = this.guiTexture.color;
        int a = 1;
        color.a = a;
        this.guiTexture.color = color;
        UnityEngine.Touch[] touches = UnityEngine.Input.touches;
        for (int i = 0, i_unity_length = touches.Length; i < i_unity_length; i++) {
            UnityEngine.Touch touch = touches[i];
            // Only the frame a touch begins triggers navigation.
            if (this.guiTexture.HitTest(touch.position) && UnityEngine.TouchPhase.Began == touches[i].phase) {
                UnityEngine.Color color3 = this.guiTexture.color;
                float a2 = 0.2f;
                color3.a = a2;
                this.guiTexture.color = color3;
                // The loading scene reads this target, so it must be set before LoadLevel.
                GameManager.levelToLoad = "selectCar";
                UnityEngine.Application.LoadLevel("loading");
                // The banner is destroyed only on the touch path; the mouse path leaves it.
                AdMobAndroid.destroyBanner();
            }
        }
        if (UnityEngine.Input.GetMouseButtonDown(0) && this.guiTexture.HitTest(UnityEngine.Input.mousePosition)) {
            UnityEngine.Color color4 = this.guiTexture.color;
            float a3 = 0.2f;
            color4.a = a3;
            this.guiTexture.color = color4;
            GameManager.levelToLoad = "selectCar";
            UnityEngine.Application.LoadLevel("loading");
        }
    }
}
