/// <summary>
/// Waits five seconds after start, then loads the scene whose name the menu buttons stored in
/// GameManager.levelToLoad.
/// </summary>
public class DelayedLoad : UnityEngine.MonoBehaviour {
    public string levelToLoad;
    public DelayedLoad() {
    }
    public virtual System.Collections.IEnumerator Start() {
        yield return new UnityEngine.WaitForSeconds(5);
        UnityEngine.Application.LoadLevel(GameManager.levelToLoad);
    }
}
