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
		GameObject prefab = Blank(prefabs, "BasicCard", "cardFront", "cardBack", "foil", "attack", "health", "numOnes", "numTens", "numHundreds", "numThousands");
		BasicCard card = prefab.AddComponent<BasicCard>();
		card.cardFront = prefab.transform.Find("cardFront");
		card.cardFront.gameObject.AddComponent<DelayedLoadTexture>();
		card.cardBack = prefab.transform.Find("cardBack");
		card.foil = prefab.transform.Find("foil");
		card.numOnes = prefab.transform.Find("numOnes").gameObject;
		card.numTens = prefab.transform.Find("numTens").gameObject;
		card.numHundreds = prefab.transform.Find("numHundreds").gameObject;
		card.numThousands = prefab.transform.Find("numThousands").gameObject;
		// The match's card (Gameplay makes each card's object of it): its faces, foil and the
		// particles its highlight lights.
		prefab = Blank(prefabs, "Card", "cardFront", "cardBack", "foil", "particles", "attack", "health", "attack_bg_zoom", "health_bg_zoom");
		CardObject cardObject = prefab.AddComponent<CardObject>();
		cardObject.cardFront = prefab.transform.Find("cardFront");
		cardObject.cardFront.gameObject.AddComponent<DelayedLoadTexture>();
		cardObject.cardBack = prefab.transform.Find("cardBack");
		cardObject.foil = prefab.transform.Find("foil");
		// The targeting line, from its origin to its target.
		prefab = Blank(prefabs, "Targeting", "origin", "target");
		prefab.AddComponent<LineRenderer>();
		RayCastMouseDrag line = prefab.AddComponent<RayCastMouseDrag>();
		line.Origin = prefab.transform.Find("origin");
		line.Target = prefab.transform.Find("target");
		line.Origin.gameObject.AddComponent<ParticleSystem>();
		line.Target.gameObject.AddComponent<ParticleSystem>();
		// A digit of the damage or healing shown on a card (and of the draft's card counts), and
		// the effects shown on a card that is cast, attacks or is struck by a card (StartEffect),
		// and the rain Rain Delay brings.
		Blank(prefabs, "HealNumber").AddComponent<Renderer>();
		foreach (string effect in new string[] { "Activated", "attacks/AttackSword", "attacks/AttackClaw", "attacks/AttackBow", "attacks/RetaliateBow",
			"Disabled", "Distracted", "Flames", "Ice", "Poison", "Stealth", "Stoned", "Webs", "sfx/CursePriest", "sfx/RainDelay" })
		{
			Blank(prefabs, effect);
		}
	}

	// A blank prefab, registered, with its parts: blank quads.
	private static GameObject Blank(GameObject prefabs, string name, params string[] parts)
	{
		GameObject prefab = new GameObject(name);
		prefab.transform.SetParent(prefabs.transform, false);
		foreach (string part in parts)
		{
			new GameObject(part).AddComponent<Renderer>().transform.SetParent(prefab.transform, false);
		}
		Resources.prefabs[name] = prefab;
		return prefab;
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
