// Stand-in for the Tapjoy Android plugin (offer wall): there is no offer wall here; calls do nothing.
public static class TapjoyAndroid
{
    public static void init(string appId, string secretKey) { }
    public static void setUserId(string userId) { }
    public static void showOffers() { }
}
