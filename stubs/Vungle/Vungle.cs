// Stand-in for the Vungle video-ad SDK: no ad is ever available, so playAd shows nothing and no
// ad event fires.
using System;

public class AdFinishedEventArgs : EventArgs
{
}

public static class Vungle
{
    public static event Action onAdStartedEvent;
    public static event Action<AdFinishedEventArgs> onAdFinishedEvent;

    public static void init(string androidAppId, string iosAppId, string winAppId) { }
    public static bool isAdvertAvailable() { return false; }
    public static void playAd(bool incentivized, string user, int orientation) { }
}
