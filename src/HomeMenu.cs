/// <summary>
/// goToGarage waits half a second in a coroutine, then stores selectCar as the next scene and loads
/// the loading scene. goToUrl only writes a log line.
/// </summary>
public class HomeMenu : UnityEngine.MonoBehaviour {
    public HomeMenu() {
    }
    public virtual void Start() {
    }
    public virtual void Update() {
    }
    public virtual void goToGarage() {
        this.StartCoroutine(this.ChargeScene("selectCar"));
    }
    public virtual void goToUrl() {
        UnityEngine.Debug.Log("Ouverture page sponsor");
    }
    public virtual System.Collections.IEnumerator ChargeScene(string levelToLoad) {
        yield return new UnityEngine.WaitForSeconds(0.5f);
        GameManager.levelToLoad = levelToLoad;
        UnityEngine.Application.LoadLevel("loading");
    }
}
