using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

// GameManager's server requests for the account, rewards, decks, merchant, friends and chat.
// The game's own pages answer "OK" on the first line, then key=value lines; any other answer
// is the error to show. A request that fails leaves the state as it was.
public partial class GameManager
{
	private static int requestsInProgress;

	// Every request: BuildConfig.url + "/" + page, the form's key=value lines (and the
	// player's login and md) sent as the query. The meaning of the bool is not known from
	// the first commit; it does not change the request.
	public IEnumerator DoPost(string page, string formData, bool flag, NetworkingManager.NetworkingResult result)
	{
		string form = "login=" + login + "\nmd=" + password + "\n" + formData;
		StringBuilder query = new StringBuilder();
		string[] lines = form.Split('\n');
		for (int i = 0; i < lines.Length; i++)
		{
			int eq = lines[i].IndexOf('=');
			if (eq <= 0)
			{
				continue;
			}
			query.Append(query.Length == 0 ? "?" : "&");
			query.Append(Uri.EscapeDataString(lines[i].Substring(0, eq)));
			query.Append("=");
			query.Append(Uri.EscapeDataString(lines[i].Substring(eq + 1).TrimEnd('\r')));
		}
		yield return NetworkingManager.Post(BuildConfig.url + "/" + page + query.ToString(), result);
	}

	// Posts to one of the game's own pages; the reply's key=value pairs go to onOK, the error
	// to onError. A request without onError runs in the background (its error is only
	// logged); the others set isServerProcessing meanwhile.
	private static IEnumerator Request(string page, string formData, Action<List<string[]>> onOK, Action<string> onError)
	{
		NetworkingManager.NetworkingResult result = new NetworkingManager.NetworkingResult();
		bool background = onError == null;
		if (!background)
		{
			requestsInProgress++;
			isServerProcessing = true;
		}
		yield return Instance.DoPost(page, formData, true, result);
		if (!background)
		{
			requestsInProgress--;
			isServerProcessing = requestsInProgress > 0;
		}

		string error;
		List<string[]> reply = ParseReply(result, out error);
		if (reply == null)
		{
			Debug.LogWarning(page + ": " + error);
			if (onError != null)
			{
				onError(error);
			}
		}
		else if (onOK != null)
		{
			onOK(reply);
		}
	}

	// The key=value pairs after "OK", or null with the network error or the server's answer.
	private static List<string[]> ParseReply(NetworkingManager.NetworkingResult result, out string error)
	{
		error = result.error;
		if (!string.IsNullOrEmpty(error))
		{
			return null;
		}
		string[] lines = result.response.Replace("\r", string.Empty).Split('\n');
		if (lines[0].Trim() != "OK")
		{
			error = result.response.Trim();
			if (error == string.Empty)
			{
				error = "The server did not answer.";
			}
			return null;
		}
		List<string[]> pairs = new List<string[]>();
		for (int i = 1; i < lines.Length; i++)
		{
			int eq = lines[i].IndexOf('=');
			if (eq > 0)
			{
				pairs.Add(new string[] { lines[i].Substring(0, eq), lines[i].Substring(eq + 1) });
			}
		}
		return pairs;
	}

	private static void ShowError(string error)
	{
		HeaderMenu.ShowMessageOK(error, null);
	}

	private static int ToInt(string s)
	{
		int value;
		int.TryParse(s, out value);
		return value;
	}

	// The fields (split at ";;;") of the reply's lines with this key that have at least that many.
	private static List<string[]> Records(List<string[]> reply, string key, int minFields)
	{
		List<string[]> records = new List<string[]>();
		foreach (string[] kv in reply)
		{
			if (kv[0] == key)
			{
				string[] f = kv[1].Split(new string[] { ";;;" }, StringSplitOptions.None);
				if (f.Length >= minFields)
				{
					records.Add(f);
				}
			}
		}
		return records;
	}

	// The player's state, as the account pages send it.
	private static void ParsePlayer(List<string[]> reply)
	{
		GameManager gm = Instance;
		foreach (string[] kv in reply)
		{
			string value = kv[1];
			switch (kv[0])
			{
			case "id": gm.playerId = value; break;
			case "name": gm.playerName = value; break;
			case "level": gm.playerLevel = ToInt(value); break;
			case "exp": gm.playerExp = ToInt(value); break;
			case "money": gm.playerMoney = ToInt(value); break;
			case "crystals": gm.playerShadowCrystals = ToInt(value); break;
			case "rating": gm.playerRating = ToInt(value); break;
			case "deck": playerDeck = ToCards(value); break;
			case "deckid": deckID = ToInt(value); break;
			case "library": playerLibrary = ToCards(value); break;
			case "saveddecks": savedDecks = new List<string>(value.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries)); break;
			case "campaign": gm.playerCampaignProgress = value; break;
			case "dailyreward": gm.playerDailyRewardAvailable = value == "1"; break;
			case "dailycard": gm.playerDailyRewardCard = ToInt(value); break;
			case "unread": unreadMessages = ToInt(value); break;
			case "apikey": gm.playerAPIKey = value; break;
			case "unopened":
				List<int> packs = ToCards(value);
				if (packs.Count == 6)
				{
					unopenedCOTC = packs[0];
					unopenedDP = packs[1];
					unopenedSF = packs[2];
					unopenedLL = packs[3];
					unopenedPF = packs[4];
					unopenedPP = packs[5];
				}
				break;
			}
		}
	}

	private static string Md5(string text)
	{
		using (MD5 md5 = MD5.Create())
		{
			byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
			StringBuilder hex = new StringBuilder();
			for (int i = 0; i < hash.Length; i++)
			{
				hex.Append(hash[i].ToString("x2"));
			}
			return hex.ToString();
		}
	}

	#region Account

	// The caller gets OnLogin("OK") or OnLogin(error).
	public static void Login(string email, string password, GameObject caller)
	{
		LoginWithDigest(email, Md5(password), caller);
	}

	// The remembered login: the login screen keeps the password's digest, not the password.
	public static void LoginWithDigest(string email, string md, GameObject caller)
	{
		CoroutineManager.Start(_Login("a=login\nemail=" + email + "\npw=" + md + "\n", email, md, caller));
	}

	public static void LoginKongregate(string userId, string token, GameObject caller)
	{
		CoroutineManager.Start(_Login("a=login_kongregate\nkong_id=" + userId + "\nkong_token=" + token + "\n", userId, Md5(token), caller));
	}

	public static void CreateAccount(string email, string password, GameObject caller)
	{
		string md = Md5(password);
		CoroutineManager.Start(_Login("a=create\nemail=" + email + "\npw=" + md + "\n", email, md, caller));
	}

	private static IEnumerator _Login(string formData, string login, string md, GameObject caller)
	{
		string answer = "OK";
		yield return Request("account.php", formData, delegate(List<string[]> reply)
		{
			Instance.login = login;
			Instance.password = md;
			ParsePlayer(reply);
			ChatLogin();
		}, delegate(string error)
		{
			answer = error;
		});
		if (caller != null)
		{
			caller.SendMessage("OnLogin", answer, SendMessageOptions.DontRequireReceiver);
		}
	}

	// Asks for the player's state again after a while (rewards are granted by the server).
	public static void LoginRefresh(float delaySeconds)
	{
		CoroutineManager.Start(_LoginRefresh(delaySeconds));
	}

	private static IEnumerator _LoginRefresh(float delaySeconds)
	{
		yield return new WaitForSeconds(delaySeconds);
		yield return Request("account.php", "a=status\n", ParsePlayer, null);
	}

	public static void GetStatus()
	{
		CoroutineManager.Start(Request("account.php", "a=status\n", ParsePlayer, null));
	}

	// The new account's hero (1..10) and name; then the game loads.
	public static void CreateHero(string name, int hero)
	{
		CoroutineManager.Start(Request("account.php", "a=create_hero\nname=" + name + "\nhero=" + hero + "\n", delegate(List<string[]> reply)
		{
			ParsePlayer(reply);
			ChatLogin();
			ChooseHero.contactingServer = false;
			LoadScene("Loading");
		}, delegate(string error)
		{
			ChooseHero.contactingServer = false;
			ChooseHero.infoMessage = error;
			if (ChooseHero.instance != null)
			{
				ChooseHero.instance.namePanelErrorMsg.text = error;
			}
		}));
	}

	public static void SuggestPlayerNames(bool male)
	{
		CoroutineManager.Start(Request("account.php", "a=suggest_names\nmale=" + (male ? "1" : "0") + "\n", delegate(List<string[]> reply)
		{
			string names = string.Empty;
			foreach (string[] kv in reply)
			{
				if (kv[0] == "suggestion")
				{
					names += (names == string.Empty ? string.Empty : "\n") + kv[1];
				}
			}
			if (ChooseHero.instance != null)
			{
				ChooseHero.instance.namePanelSuggestions.text = names;
			}
		}, null));
	}

	#endregion

	#region Rewards and news

	public static void CheckDailyRewards()
	{
		CoroutineManager.Start(Request("account.php", "a=daily_check\n", ParsePlayer, null));
	}

	// The reward's card comes in playerDailyRewardCard.
	public static void OpenDailyReward()
	{
		CoroutineManager.Start(Request("account.php", "a=daily_open\n", ParsePlayer, ShowError));
	}

	public static void GetAnnouncements()
	{
		CoroutineManager.Start(Request("account.php", "a=announcements\n", delegate(List<string[]> reply)
		{
			string text = string.Empty;
			foreach (string[] kv in reply)
			{
				if (kv[0] == "announcement")
				{
					text += (text == string.Empty ? string.Empty : "\n\n") + kv[1];
				}
			}
			HeaderMenu.ShowMessageOK(text, null);
		}, null));
	}

	// Fills campaigns and playerCampaignProgress, then calls back.
	public static void GetCampaigns(Action callback)
	{
		CoroutineManager.Start(Request("account.php", "a=campaigns\n", delegate(List<string[]> reply)
		{
			List<CampaignInfo> list = new List<CampaignInfo>();
			foreach (string[] f in Records(reply, "mission", 15))
			{
				CampaignInfo ci = new CampaignInfo();
				ci.id = ToInt(f[0]);
				ci.map = f[1];
				ci.mission = ToInt(f[2]);
				ci.star = ToInt(f[3]);
				ci.pos = new Vector2(ToInt(f[4]), ToInt(f[5]));
				ci.deck = f[6];
				ci.name = f[7];
				ci.objective = f[8];
				ci.background = f[9];
				ci.dialog = f[10];
				ci.setup = f[11];
				ci.condition = f[12];
				ci.reward = f[13];
				ci.playerCompleted = f[14] == "1";
				list.Add(ci);
			}
			campaigns = list;
			ParsePlayer(reply);
			if (callback != null)
			{
				callback();
			}
		}, ShowError));
	}

	#endregion

	#region Decks

	public static void SetPlayerDeck(List<int> deck, int slot, GameObject caller)
	{
		SetPlayerDeck(deck, slot, caller, false);
	}

	// Saves the deck in the slot of its hero and makes it the active deck; isLoad: a saved
	// deck is made active again. The caller gets OnSaveOK.
	public static void SetPlayerDeck(List<int> deck, int slot, GameObject caller, bool isLoad)
	{
		string formData = "a=save_deck\ndeck=" + ToCsv(deck) + "\nslot=" + slot + "\nload=" + (isLoad ? "1" : "0") + "\n";
		CoroutineManager.Start(Request("account.php", formData, delegate(List<string[]> reply)
		{
			ParsePlayer(reply);
			if (caller != null)
			{
				caller.SendMessage("OnSaveOK", null, SendMessageOptions.DontRequireReceiver);
			}
		}, ShowError));
	}

	#endregion

	#region Merchant

	private static List<int> merchantStore = new List<int>();
	private static Dictionary<int, int> merchantStock = new Dictionary<int, int>();
	private static Dictionary<int, int> merchantPrices = new Dictionary<int, int>();

	// The merchant's cards: item=card;;;stock;;;price lines.
	private static void ParseInventory(List<string[]> reply)
	{
		List<int> store = new List<int>();
		Dictionary<int, int> stock = new Dictionary<int, int>();
		Dictionary<int, int> prices = new Dictionary<int, int>();
		foreach (string[] f in Records(reply, "item", 3))
		{
			int card = ToInt(f[0]);
			store.Add(card);
			stock[card] = ToInt(f[1]);
			prices[card] = ToInt(f[2]);
		}
		if (store.Count > 0)
		{
			merchantStore = store;
			merchantStock = stock;
			merchantPrices = prices;
		}
	}

	public static void UpdateMerchantInventory()
	{
		CoroutineManager.Start(Request("merchant.php", "a=inventory\n", ParseInventory, ShowError));
	}

	public static List<int> GetMerchantStore()
	{
		return new List<int>(merchantStore);
	}

	public static int MerchantInventory(int cardNumberAndSet)
	{
		int stock;
		return merchantStock.TryGetValue(cardNumberAndSet, out stock) ? stock : 0;
	}

	public static int MerchantPrice(int cardNumberAndSet)
	{
		int price;
		return merchantPrices.TryGetValue(cardNumberAndSet, out price) ? price : 0;
	}

	public static IEnumerator MerchantBuyCard(int cardNumberAndSet, int qty)
	{
		yield return Request("merchant.php", "a=buy\ncard=" + cardNumberAndSet + "\nqty=" + qty + "\n", delegate(List<string[]> reply)
		{
			ParsePlayer(reply);
			ParseInventory(reply);
		}, ShowError);
	}

	// Sells cards of the library to the merchant; the screen gets OnSellCard.
	public static IEnumerator MerchantSellCard(int cardNumberAndSet, int qty)
	{
		yield return Request("merchant.php", "a=sell\ncard=" + cardNumberAndSet + "\nqty=" + qty + "\n", delegate(List<string[]> reply)
		{
			ParsePlayer(reply);
			ParseInventory(reply);
			if (screenManagerObject != null)
			{
				screenManagerObject.SendMessage("OnSellCard", null, SendMessageOptions.DontRequireReceiver);
			}
		}, ShowError);
	}

	// Buys (or opens an owned) pack, deck, sleeve or playmat; the cards it gives are shown
	// opening. The caller gets OnPurchasePack either way.
	public static void PurchasePack(int packId, GameObject caller)
	{
		CoroutineManager.Start(_PurchasePack(packId, caller));
	}

	private static IEnumerator _PurchasePack(int packId, GameObject caller)
	{
		yield return Request("merchant.php", "a=purchase_pack\npack=" + packId + "\n", delegate(List<string[]> reply)
		{
			ParsePlayer(reply);
			foreach (string[] kv in reply)
			{
				if (kv[0] == "cards" && kv[1] != string.Empty)
				{
					Merchant.SetOpenPackCards(kv[1], true);
					Merchant.SwitchScene(MERCHANT_STATE.OPEN);
				}
			}
		}, ShowError);
		if (caller != null)
		{
			caller.SendMessage("OnPurchasePack", null, SendMessageOptions.DontRequireReceiver);
		}
	}

	// A store purchase is kept as pending until the server has accepted or refused its receipt.
	public static void ValidateUnibillPurchase(string productIdentifier, string receipt)
	{
		GamePrefs.SetString("IAP_productIdentifier", productIdentifier);
		GamePrefs.SetString("IAP_receipt", receipt);
		CoroutineManager.Start(_ValidateUnibillPurchase(productIdentifier, receipt));
	}

	private static IEnumerator _ValidateUnibillPurchase(string productIdentifier, string receipt)
	{
		NetworkingManager.NetworkingResult result = new NetworkingManager.NetworkingResult();
		yield return Instance.DoPost("merchant.php", "a=validate_purchase\nproduct=" + productIdentifier + "\nreceipt=" + receipt + "\n", true, result);
		string error;
		List<string[]> reply = ParseReply(result, out error);
		if (!string.IsNullOrEmpty(result.error))
		{
			// Not reached: it stays pending and is tried again later.
			Debug.LogWarning("merchant.php: " + error);
			yield break;
		}
		GamePrefs.DeleteKey("IAP_receipt");
		GamePrefs.DeleteKey("IAP_productIdentifier");
		if (reply != null)
		{
			ParsePlayer(reply);
		}
		else
		{
			ShowError(error);
		}
	}

	#endregion

	#region Friends and chat

	public static void LoadAllFriend(string playerId)
	{
		FriendRequest("list", playerId, string.Empty);
	}

	public static void AddFriend(string playerId, string name)
	{
		FriendRequest("add", playerId, name);
	}

	public static void AcceptFriend(string playerId, string name)
	{
		FriendRequest("accept", playerId, name);
	}

	public static void DenyFriend(string playerId, string name)
	{
		FriendRequest("deny", playerId, name);
	}

	public static void CancelFriend(string playerId, string name)
	{
		FriendRequest("cancel", playerId, name);
	}

	public static void RemoveFriend(string playerId, string name)
	{
		FriendRequest("remove", playerId, name);
	}

	// Every friends request answers with the whole list (friend=name;;;state) and the ranking.
	private static void FriendRequest(string action, string playerId, string name)
	{
		string formData = "a=" + action + "\nplayer_id=" + playerId + "\nname=" + name + "\n";
		CoroutineManager.Start(Request("friends.php", formData, delegate(List<string[]> reply)
		{
			List<FriendInfo> list = new List<FriendInfo>();
			foreach (string[] kv in reply)
			{
				if (kv[0] == "friend")
				{
					string[] f = kv[1].Split(new string[] { ";;;" }, StringSplitOptions.None);
					FriendInfo fi = new FriendInfo();
					fi.name = f[0];
					fi.state = f.Length > 1 ? f[1] : string.Empty;
					list.Add(fi);
				}
				else if (kv[0] == "rank")
				{
					rankingInfo.rank = kv[1];
				}
				else if (kv[0] == "division")
				{
					rankingInfo.division = kv[1];
				}
				else if (kv[0] == "league")
				{
					rankingInfo.league = kv[1];
				}
			}
			friends = list;
		}, action == "list" ? null : (Action<string>)ShowError));
	}

	// The chat (ChatManager, beside the header menu) connects as the player, once the player has a hero.
	private static void ChatLogin()
	{
		if (ChatManager.Instance != null)
		{
			ChatManager.Instance.OnLogin();
		}
	}

	public static void LogChatMessage(string channel, string text)
	{
		CoroutineManager.Start(Request("chat.php", "a=log\nchannel=" + channel + "\ntext=" + text + "\n", null, null));
	}

	#endregion
}
