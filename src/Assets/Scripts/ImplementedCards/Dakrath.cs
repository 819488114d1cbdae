/// <summary>
/// Defines an Epic Shadow undead ally costing 7, with 5 attack and 5 health. While its passive
/// abilities are usable it cannot be frozen, disabled or incapacitated, and each positive hit
/// against it discards the last card of its owner's deck to reduce that hit by 2.
/// </summary>
public class Dakrath : SpecificCard
{
    public Dakrath()
    {
    }

    public override void Init()
    {
        parent.cardName = "Dakrath";
        parent.rarity = RarityEnum.Epic;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Undead;
        parent.castCost = 7;
        parent.attack = 5;
        parent.maxHealth = 5;
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneAlly();
    }
    
    public override bool CanBeFrozen()
    {
        // When passives are blocked it can be frozen; the same check guards disabling and
        // incapacitating below.
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return true;
        }

        return false;
    }

    public override bool CanBeDisabled()
    {
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return true;
        }
        
        return false;
    }

    public override bool CanBeIncapacitated()
    {
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return true;
        }
        
        return false;
    }

    public override int GetDealtDamageReduction(int damage, bool isCombatDamage)
    {
        if (damage <= 0 || !GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return 0;
        }
        
        // An empty deck leaves nothing to discard, so no reduction is given.
        if (GameModel.DeckCount(parent.ownerSide) == 0)
        {
            return 0;
        }

        // The card is added to the graveyard before it leaves the deck, and the discard event
        // fires only after it has moved.
        var cardToDiscard = GameModel.GetDeck(parent.ownerSide, GameModel.DeckCount(parent.ownerSide) - 1);
        GameModel.AddGraveyard(cardToDiscard);
        GameModel.RemoveDeck(cardToDiscard);
        GameModel.OnDiscardFromDeck(parent.ownerSide, cardToDiscard);
        
        return 2;
    }
}
