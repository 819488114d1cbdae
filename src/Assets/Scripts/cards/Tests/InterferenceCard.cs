/// <summary>
/// An ability card placed among the items. On cast it raises its owner's hero's shadow energy to
/// match the enemy hero's if that is higher, it blocks the opposing hero's abilities while in play,
/// and it destroys itself with 99 damage on turn start.
/// </summary>
public class InterferenceCard : SpecificCard
{
    public InterferenceCard()
    {
    }

    public override void Init()
    {
        parent.cardName = "Interference";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Elemental;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Support;
        parent.castCost = 4;
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneItem();
    }

    public override void OnCast()
    {
        GameModel.AddItem(parent);

        // Energy is only raised, never lowered: 1 against 4 becomes 4, while 5 against 3 stays 5.
        if (GameModel.GetEnemyHero().shadowEnergy > GameModel.GetHero().shadowEnergy)
        {
            GameModel.GetHero().SetShadowEnergy(GameModel.GetEnemyHero().shadowEnergy);
        }
    }
    
    public override bool CheckCanUseAbilities(QuasaRelCard check)
    {
        if (check.cardType != CardTypeEnum.Hero)
        {
            return true;
        }

        // Non-hero cards and this card's own hero keep their abilities, while any other hero is
        // refused.
        if (check == GameModel.GetHero(parent))
        {
            return true;
        }

        return false;
    }

    public override void OnTurnStart()
    {
        parent.Damage(99);
    }
}
