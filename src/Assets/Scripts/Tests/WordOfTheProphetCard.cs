/*
 * Defines a rare neutral ability with three targets taken from the hand. Each target is sent back
 * to a deck, the affected decks are shuffled, and the caster draws one card per target. GetTargets
 * offers every hand card except this one and any already chosen, so the list shrinks as targets
 * are picked.
 */
using System.Collections.Generic;

public class WordOfTheProphetCard : SpecificCard
{

    public WordOfTheProphetCard()
    {
    }

    override public void Init()
    {
        parent.cardName = "Word of the Prophet";
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Neutral;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 1;
    }

    public override int NumberOfTargets()
    {
        return 3;
    }

    public override bool CanCast()
    {
        return GetTargets().Count > 0;
    }

    public override void StartTargeting()
    {
        targets.Clear();
        
        MoveToCastPosition();


        MoveCameraToPlayer();

        
    }

    public override List<QuasaRelCard> GetTargets()
    {
        List<QuasaRelCard> results = new List<QuasaRelCard>();

        for (int ctr = 0; ctr < GameModel.HandCount(); ctr++)
        {
            QuasaRelCard curCard = GameModel.GetHand(ctr);

            if (curCard == parent)
                continue;

            if (targets.Contains(curCard))
                continue;
        
            results.Add(curCard);
        }

    
        return results;



    }

    override public void OnCast()
    {
       
        bool playerCards = false;
        bool enemyCards = false;

        for (int ctr = 0; ctr < targets.Count; ctr++)
        {
            // Each side flag records whose deck must be shuffled, read from ownerSide before it is
            // reset below.
            if (targets[ctr].ownerSide == GameModel.PLAYER)
            {
                playerCards = true;
            }

            else
            {
                enemyCards = true;
            }


            GameModel.RemoveHand(targets[ctr]);
            // ownerSide is set back to originalOwner before AddDeck is called for the card.
            targets[ctr].ownerSide = targets[ctr].originalOwner;
            GameModel.AddDeck(targets[ctr]);



        }

        // The shuffle value sums both deck sizes and both heroes' current health. For example,
        // decks of 20 and 18 with heroes at 25 and 30 give 93.
        int shufflePlace = GameModel.DeckCount() + GameModel.EnemyDeckCount() +
            GameModel.GetHero().curHealth + GameModel.GetEnemyHero().curHealth;

        if (playerCards)
            GameModel.ShuffleDeck(GameModel.PLAYER, shufflePlace);

        if (enemyCards)
            GameModel.ShuffleDeck(GameModel.ENEMY, shufflePlace);

        // One draw per target for the caster's side, so three returned cards mean three draws.
        for (int ctr = 0; ctr < targets.Count; ctr++)
        {
            GameModel.Draw(parent.ownerSide);
        }


        MoveCastCardToGraveyard();



    }




}
