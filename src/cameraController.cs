/// <summary>
/// Camera controller held by LevelManager.CameraManager; nothing calls a member of it.
/// </summary>
public class cameraController : UnityEngine.MonoBehaviour {
}
