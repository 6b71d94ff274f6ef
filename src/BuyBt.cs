/// <summary>
/// Buy button for the car currently selected in the Manager on the Podium object. A touch that
/// begins over the texture, or, off Android, a mouse press over it, calls TryToBuy. TryToBuy looks
/// up the car's price. When cash covers it, GameManager deducts the price, unlocks the car and
/// saves, and then Manager refreshes its display. Each frame resets the texture to full alpha, so
/// the 0.2 dim shows only in the frame of a press.
/// </summary>
public class BuyBt : UnityEngine.MonoBehaviour {
    public Manager manager;
    public int carCost;
    public BuyBt() {
    }
    public virtual void Start() {
        // Requires a scene object named Podium that carries a Manager; TryToBuy depends on it.
        this.manager = (Manager) UnityEngine.GameObject.Find("Podium").GetComponent(typeof(Manager));
    }
    public virtual void Update() {
        UnityEngine.Color color = this.guiTexture.color;
        color.a = 1;
        this.guiTexture.color = color;
        UnityEngine.Touch[] touches = UnityEngine.Input.touches;
        for (int i = 0; i < touches.Length; i++) {
            UnityEngine.Touch touch = touches[i];
            if (this.guiTexture.HitTest(touch.position) && UnityEngine.TouchPhase.Began == touches[i].phase) {
                this.TryToBuy();
                UnityEngine.Color color3 = this.guiTexture.color;
                color3.a = 0.2f;
                this.guiTexture.color = color3;
            }
        }
        if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android) {
            return ;
        }
        if (UnityEngine.Input.GetMouseButtonDown(0) && this.guiTexture.HitTest(UnityEngine.Input.mousePosition)) {
            UnityEngine.Color color4 = this.guiTexture.color;
            color4.a = 0.2f;
            this.guiTexture.color = color4;
            this.TryToBuy();
            UnityEngine.Debug.Log("Buy Clicked");
        }
    }
    public virtual void TryToBuy() {
        // VoitureActuel is one-based here: a value of 3 reads CarCost[2], which is 20000.
        this.carCost = GameManager.CarCost[this.manager.VoitureActuel - 1];
        UnityEngine.Debug.Log("La voiture coute " + this.carCost);
        // Cash equal to the price is enough. The check does not look at whether the car is
        // already unlocked.
        if (this.carCost <= GameManager.PlayersCASH) {
            UnityEngine.Debug.Log("Le joueur peut acheter la voiture");
            GameManager.buyCar(this.manager.VoitureActuel - 1);
            this.manager.updateAffichage();
            return ;
        }
        UnityEngine.Debug.Log("Le joueur ne peut acheter la voiture");
    }
}
