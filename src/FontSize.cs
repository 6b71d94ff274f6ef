/// <summary>
/// Scales the font of each listed GUIText once at start, by screen width over _oldWidth.
/// </summary>
public class FontSize : UnityEngine.MonoBehaviour {
    public float _oldWidth;
    public float _fontSize;
    public float Ratio;
    public UnityEngine.GUIText[] theText;
    private float ScaledSize;
    public FontSize() {
        this._fontSize = 16;
        this.Ratio = 20;
    }
    public virtual void Start() {
        for (int i = 0; i < this.theText.Length; i++) {
            // Example: _fontSize 16, _oldWidth 640 and a 1280-pixel screen give a ratio of 2 and a
            // size of 32; the int cast drops any fraction.
            this.Ratio = UnityEngine.Screen.width / this._oldWidth;
            this.ScaledSize = this._fontSize * this.Ratio;
            this.theText[i].fontSize = (int) this.ScaledSize;
        }
    }
}
