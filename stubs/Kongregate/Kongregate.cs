// Stand-in for the Kongregate web-portal API: no one is logged in to Kongregate and nothing is
// bought; the offer wall does not open.
public static class KongregateAPI
{
    public static string userId { get { return ""; } }
    public static string username { get { return ""; } }
    public static string gameAuthToken { get { return ""; } }
    public static void PurchaseItem(string item) { }
    public static void ShowOffers() { }
}
