// Stand-ins for the analytics, ad, Heyzap and billing services, which are not rebuilt here: each
// call logs one line with its arguments, so a run shows what the game sent. The billing stand-in
// answers unpaid: only a test's own call may set a purchase count.
using System.Collections.Generic;
using UnityEngine;

public class Analytics : MonoBehaviour {
    public void RegisterView(string view) { Debug.Log("Analytics.RegisterView " + view); }
}

public static class Heyzap {
    public const int FLAG_NO_OPTIONS = 0;
    public static void start(int flags) { Debug.Log("Heyzap.start " + flags); }
    public static void checkin() { Debug.Log("Heyzap.checkin"); }
    public static void submitScore(int score, string displayScore, string leaderboardId) {
        Debug.Log("Heyzap.submitScore " + score + " \"" + displayScore + "\" " + leaderboardId);
    }
}

public enum AdMobAndroidAd { tablet300x250 }
public enum AdMobAdPlacement { bottomRight }

public static class AdMobAndroid {
    public static void init(string publisherId) { Debug.Log("AdMobAndroid.init " + publisherId); }
    public static void requestInterstital(string unitId) { Debug.Log("AdMobAndroid.requestInterstital " + unitId); }
    public static void createBanner(AdMobAndroidAd type, AdMobAdPlacement placement) { Debug.Log("AdMobAndroid.createBanner " + type + " " + placement); }
    public static void destroyBanner() { Debug.Log("AdMobAndroid.destroyBanner"); }
    public static void displayInterstital() { Debug.Log("AdMobAndroid.displayInterstital"); }
}

public static class ChartBoostAndroid {
    public static void init(string appId, string appSignature) { Debug.Log("ChartBoostAndroid.init " + appId + " " + appSignature); }
    public static void onStart() { Debug.Log("ChartBoostAndroid.onStart"); }
    public static void cacheInterstitial(string location) { Debug.Log("ChartBoostAndroid.cacheInterstitial " + location); }
}

public class PurchasableItem {
    public string Id;
}

public static class Unibiller {
    /// <summary>[0] all cars, [1] all tracks.</summary>
    public static PurchasableItem[] AllPurchasableItems = { new PurchasableItem { Id = "allcars" }, new PurchasableItem { Id = "alltracks" } };
    static Dictionary<PurchasableItem, int> counts = new Dictionary<PurchasableItem, int>();
    public static int GetPurchaseCount(PurchasableItem item) {
        int count;
        counts.TryGetValue(item, out count);
        Debug.Log("Unibiller.GetPurchaseCount " + item.Id + " = " + count);
        return count;
    }
    /// <summary>For a test's own call only: nothing in the game or the example sets a purchase.</summary>
    public static void SetPurchaseCountForTest(PurchasableItem item, int count) { counts[item] = count; }
}
