// The prefabs of the game's Resources and the art of the scenes that the host (and the tests)
// build, blank, as the engine's assets are not here.
using System;
using UnityEngine;

public static class Prefabs
{
    // The BasicCard prefab (Resources "BasicCard") that the deck builder's cards and the card
    // popup are made of: the card, its faces, stats and quantity digits, all blank. It is kept
    // out of the scenes under a hidden object.
    public static void BasicCard()
    {
        GameObject prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        UnityEngine.Object.DontDestroyOnLoad(prefabs);
        GameObject card = new GameObject("BasicCard");
        card.transform.SetParent(prefabs.transform, false);
        Func<string, GameObject> part = name =>
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(card.transform, false);
            go.AddComponent<Renderer>();
            return go;
        };
        global::BasicCard basicCard = card.AddComponent<global::BasicCard>();
        basicCard.cardFront = part("cardFront").transform;
        basicCard.cardFront.gameObject.AddComponent<DelayedLoadTexture>();
        basicCard.foil = part("foil").transform;
        basicCard.cardBack = part("cardBack").transform;
        part("attack");
        part("health");
        basicCard.numOnes = part("numOnes");
        basicCard.numTens = part("numTens");
        basicCard.numHundreds = part("numHundreds");
        basicCard.numThousands = part("numThousands");
        Resources.prefabs["BasicCard"] = card;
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
