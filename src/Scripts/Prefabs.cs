using UnityEngine;

// The prefabs the screens load by Resources (Unity's assets, not here), in their plainest form:
// blank objects with the parts their code reaches. The start registers them.
public static class Prefabs
{
	public static void Register()
	{
		Object registered;
		if (Resources.prefabs.TryGetValue("BasicCard", out registered) && registered)
		{
			return;
		}
		// The card the merchant's pages and the drafts lay out: its front, back, foil and numbers.
		GameObject prefab = new GameObject("BasicCard");
		prefab.SetActive(false);
		BasicCard card = prefab.AddComponent<BasicCard>();
		foreach (string part in new string[] { "cardFront", "cardBack", "foil", "attack", "health", "numOnes", "numTens", "numHundreds", "numThousands" })
		{
			new GameObject(part).AddComponent<Renderer>().transform.SetParent(prefab.transform, false);
		}
		card.cardFront = prefab.transform.Find("cardFront");
		card.cardFront.gameObject.AddComponent<DelayedLoadTexture>();
		card.cardBack = prefab.transform.Find("cardBack");
		card.foil = prefab.transform.Find("foil");
		card.numOnes = prefab.transform.Find("numOnes").gameObject;
		card.numTens = prefab.transform.Find("numTens").gameObject;
		card.numHundreds = prefab.transform.Find("numHundreds").gameObject;
		card.numThousands = prefab.transform.Find("numThousands").gameObject;
		prefab.SetActive(true);
		Object.DontDestroyOnLoad(prefab);
		Resources.prefabs["BasicCard"] = prefab;
	}
}
