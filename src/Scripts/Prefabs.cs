using UnityEngine;

// The prefabs the screens load by Resources (Unity's assets, not here), in their plainest form:
// blank objects with the parts their code reaches, kept out of the scenes under a hidden object.
// The start registers them.
public static class Prefabs
{
	public static void Register()
	{
		Object registered;
		if (Resources.prefabs.TryGetValue("BasicCard", out registered) && registered)
		{
			return;
		}
		GameObject prefabs = new GameObject("Prefabs");
		prefabs.SetActive(false);
		Object.DontDestroyOnLoad(prefabs);
		// The card the deck builder, the card popup, the merchant's pages and the drafts lay out:
		// its faces, foil, stats and quantity digits.
		GameObject prefab = new GameObject("BasicCard");
		prefab.transform.SetParent(prefabs.transform, false);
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
		Resources.prefabs["BasicCard"] = prefab;
	}

	// The deck builder's hero pictures, one for each hero slot (1..32), and their alternates.
	public static void HeroIcons(DeckBuilder builder)
	{
		builder.heroIcons = new Texture2D[33];
		builder.altHeroIcons = new Texture2D[33];
		for (int i = 0; i < 33; i++)
		{
			builder.heroIcons[i] = new Texture2D(4, 4);
			builder.altHeroIcons[i] = new Texture2D(4, 4);
		}
	}
}
