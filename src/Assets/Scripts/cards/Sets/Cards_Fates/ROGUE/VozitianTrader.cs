/// <summary>
/// Defines a 3/4 Rogue ally that gains 1 base attack each time its owner casts an Item card, as
/// long as its passive abilities are usable.
/// </summary>
public class VozitianTrader : SpecificCard
{
    public override void Init()
    {
        parent.cardName = "Vozitian Trader";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 3;
        parent.attack = 3;
        parent.maxHealth = 4;
    }

    public override void OnCardCast(QuasaRelCard card)
    {
        if(!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return;
        }
        if(card.cardType != CardTypeEnum.Item)
        {
            return;
        }
        if(card.ownerSide == parent.ownerSide)
        {
            parent.GainBaseAttack(1);
        }
        // Also runs for enemy Item casts, where no attack is gained.
        parent.UpdateAttack();
    }
}
