[UnityEngine.RequireComponent(typeof(UnityEngine.Camera)), UnityEngine.AddComponentMenu("Rendering/Fog Layer")] public class FogLayer : UnityEngine.MonoBehaviour {
    public bool fogOrNot;
    private bool revertFogState;
    public FogLayer() {
    }
    public virtual void OnPreRender() {
        // This camera renders with its own fog choice; OnPostRender puts back the state it found.
        this.revertFogState = UnityEngine.RenderSettings.fog;
        UnityEngine.RenderSettings.fog = this.fogOrNot;
    }
    public virtual void OnPostRender() {
        UnityEngine.RenderSettings.fog = this.revertFogState;
    }
}
