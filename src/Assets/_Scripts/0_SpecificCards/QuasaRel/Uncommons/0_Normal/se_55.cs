/// <summary>
/// Defines a Shadow undead ally costing 5, with 5 attack and 4 health. OnSummoned acts only when
/// the summoned card is itself, parent.summonedAlready is false and passive abilities are usable.
/// If the hand is below its maximum size, it scans the graveyard from the last index down and moves
/// the first ally that may return into the hand. At most one card moves; an empty graveyard or a
/// full hand does nothing.
/// </summary>
public class ShadowKnightCard : SpecificCard
{
    public ShadowKnightCard()
    { }
    
    public override void Init()
	{
        parent.cardName = "Shadow Knight";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
    
        parent.cardSubType = CardSubTypeEnum.Undead;
        parent.castCost = 5;
        parent.attack = 5;
        parent.maxHealth = 4;
    }
    public override void OnSummoned(QuasaRelCard obj)
    {
        if (parent.summonedAlready)
        {
            return;
        }
        if(obj != parent)
        {
            return;
        }
        if(!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return;
        }

        if(GameModel.HandCount() < GameModel.MaxHandSize())
        {
            int graveyards = GameModel.GraveyardCount() -1;
            for(int i = graveyards; i >= 0; i--)
            {
                QuasaRelCard check = GameModel.GetGraveyard(i);
                if(check.cardType == CardTypeEnum.Ally && GameModel.CheckCanReturnToHandFromGraveyard(check))
                {
                    GameModel.RemoveGraveyard(check, true);
                    GameModel.AddHand(check);
                    break;
                }
            }
        }
    }
}
