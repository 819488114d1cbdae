/// <summary>
/// Holds static build settings: version strings, feature switches, server and content base
/// addresses, whether dynamic textures are on, and a host and port pair left empty by default.
/// </summary>
public class BuildConfig
{
	public static string version = "3.12";
	public static string subVersion = "0";
	public static string latestVersion = "3.10";
	
    public static int resourcesVersion;
    public static bool enableTournament;
    public static bool enableCampaigns;
	public static bool enableKongregate;
	public static bool isKindle;

	public static string url = "http://game.example";
	public static string cardsBaseUrl = "http://cdn.example/";
	public static string campaignsUrl = "https://cdn.cardgame.example/campaigns/";

	public static bool enableDynamicTextures = true;
	
	public static string jasmineServer = "";
	public static int jasminePort = 0;
}
