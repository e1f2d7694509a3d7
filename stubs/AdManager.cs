// Stand-in for the ad services, which are not rebuilt here: it prints which ad was asked for.
public class AdManager
{
    static readonly AdManager instance = new AdManager();

    public static AdManager getInstance() => instance;

    public void ShowLeadboltWebBanner(int value) => System.Console.WriteLine("Ad asked for: Leadbolt web banner, " + value);

    public void ShowAppLovinFullScreen(int value) => System.Console.WriteLine("Ad asked for: AppLovin full-screen ad, " + value);
}
