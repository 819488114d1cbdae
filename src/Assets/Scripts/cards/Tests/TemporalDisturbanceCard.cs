/// <summary>
/// A hero attachment that discards deck cards based on shadow energy. At turn end it discards one
/// card from the player's own deck if GetHero() has energy above 0. At turn start it discards one
/// card from the enemy deck if GetEnemyHero() has any energy.
/// </summary>
public class TemporalDisturbanceCard : SpecificCard
{
    public TemporalDisturbanceCard()
    {
    }

    public override void Init()
    {
        parent.cardName = "Temporal Disturbance";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Elemental;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;
        parent.castCost = 4;
    }

    public override bool CanCast()
    {
        return CanCastAttachmentOnHero();
    }

    public override void OnCast()
    {
        GameModel.GetHero().AttachCard(parent);
    }

    public override void OnTurnEnd()
    {
        // Zero energy skips the discard, and any amount of 1 or more triggers exactly one discard.
        if (GameModel.GetHero().shadowEnergy > 0)
        {
            GameModel.DiscardOneCardFromMyDeck();
        }
    }

    public override void OnTurnStart()
    {
        if (GameModel.GetEnemyHero().shadowEnergy > 0)
        {
            GameModel.DiscardOneCardFromEnemyDeck();
        }
    }
}
