/*
 * Makes a Neutral support ability that stays among the items once cast and removes the active
 * location from the game. On the first turn start after casting it deals 99 damage to itself.
 * While present, its sustain cost deals 1 damage to its own hero. It also stops allies not on its
 * side from using passive abilities.
 */
using UnityEngine;

public class Groundshift : SpecificCard
{
    int turnCounter;

    public override void Init()
    {
        parent.cardName = "Groundshift";
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Neutral;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Support;
        parent.castCost = 2;
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneItem();
    }

    public override void OnCast()
    {
        GameModel.AddItem(parent);
        // Reset on each cast, so the 99 damage below lands on the first turn start after this
        // cast.
        turnCounter = 0;


        if (GameModel.GetActiveLocation() != null)
        {
            GameModel.RemoveFromTheGame(GameModel.GetActiveLocation(), true);
        }
    }

    public override void OnTurnStart()
    {
        turnCounter += 1;
        // Only the first increment triggers; later turn starts only raise the counter.
        if (turnCounter == 1)
        {
            parent.Damage(99);
        }
    }

    public override bool PaySustainCost(QuasaRelCard card)
    {
        // Other cards' sustain costs are neither charged nor refused here.
        if (card != parent)
        {
            return true;
        }
        // Its own sustain costs 1 damage to its own hero, credited to that hero.
        GameModel.GetHero(parent).Damage(1, 0f, GameModel.GetHero(parent), false, true, AttackTypeEnum.EmptyDeck);
        return true;
    }


    public override bool CheckCanUsePassiveAbilities(QuasaRelCard check)
    {
        // Returns false only for ally cards owned by the other side; non-allies and its own side's
        // allies keep their passives.
        if (check.cardType != CardTypeEnum.Ally || check.ownerSide == parent.ownerSide)
        {
            return true;
        }
        return false;
    }
}
