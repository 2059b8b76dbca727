// Stand-in for the AdMob ad plug-in: no ads are fetched or drawn. It keeps whether an interstitial
// is loaded, and showing a loaded one prints a line and unloads it.
public class AdmobAd
{
    static readonly AdmobAd instance = new AdmobAd();
    bool loaded;

    public static AdmobAd Instance() => instance;
    public void LoadInterstitialAd(bool load) { loaded = load; }
    public void ShowInterstitialAd()
    {
        if (!loaded) return;
        System.Console.WriteLine("interstitial ad shown");
        loaded = false;
    }
}
