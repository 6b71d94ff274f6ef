[UnityEngine.RequireComponent(typeof(UnityEngine.Camera)), UnityEngine.AddComponentMenu("Rendering/Fog Layer")] public class FogLayer : UnityEngine.MonoBehaviour {
    public bool fogOrNot;
    public FogLayer() {
    }
    public virtual void OnPreRender() {
        // Both callbacks set the same value, so the fog state stays as this layer chose it after
        // rendering too.
        UnityEngine.RenderSettings.fog = this.fogOrNot;
    }
    public virtual void OnPostRender() {
        UnityEngine.RenderSettings.fog = this.fogOrNot;
    }
    public static void Main() {
    }
}
