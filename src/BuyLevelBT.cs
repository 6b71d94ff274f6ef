/// <summary>
/// Buy button for the one track chosen by levelToBuy. Its price is read once in Start from
/// TrackCost. A touch beginning over the texture on any platform, or a mouse press over it off
/// Android, calls TryToBuy. When cash covers the price, GameManager deducts it, marks the track
/// unlocked and saves, and then the linked TrackLockAndBuy runs showLocks.
/// </summary>
public class BuyLevelBT : UnityEngine.MonoBehaviour {
    public int levelToBuy;
    public int levelCost;
    public TrackLockAndBuy trackToBuy;
    public bool clicked;
    public BuyLevelBT() {
    }
    public virtual void Start() {
        // levelToBuy is a zero-based index: 2 reads TrackCost[2], which is 20000. Later changes to
        // TrackCost are not seen because this runs only once.
        this.levelCost = GameManager.TrackCost[this.levelToBuy];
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
        // On Android only the touch path above handles presses.
        if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android) {
            return ;
        }
        if (UnityEngine.Input.GetMouseButtonDown(0) && this.guiTexture.HitTest(UnityEngine.Input.mousePosition)) {
            UnityEngine.Color color4 = this.guiTexture.color;
            color4.a = 0.2f;
            this.guiTexture.color = color4;
            this.TryToBuy();
        }
    }
    public virtual void TryToBuy() {
        // Cash equal to the price is enough.
        if (this.levelCost <= GameManager.PlayersCASH) {
            UnityEngine.Debug.Log("Le joueur peut acheter le circuit");
            GameManager.buyLevel(this.levelToBuy);
            this.trackToBuy.showLocks();
            return ;
        }
        UnityEngine.Debug.Log("Le joueur ne peut acheter la voiture");
    }
}
