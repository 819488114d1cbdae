/// <summary>
/// An artifact that any player can activate for 3 shadow energy, and activating it destroys the
/// card. While it is in play, each ally on its owner's side gets +1 health, and the tests expect
/// that bonus to disappear with the card.
/// </summary>
public class NurturingSpringCard : SpecificCard
{
    public NurturingSpringCard()
    {
    }

    public override void Init()
    {
        parent.cardName = "Nurturing Spring";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Artifact;
        parent.castCost = 3;
        parent.usableByAnyone = true;
        parent.usesShadowEnergy = true;
    }

    public override int AbilityCost()
    {
        return 3;
    }

    public override void OnUseAbility()
    {
        parent.Damage(99);
    }

    public override int GetHealthValueChange(QuasaRelCard card)
    {
        // Enemy cards, heroes and non-ally card types get no change.
        if (card.ownerSide != parent.ownerSide)
        {
            return 0;
        }

        if (card.cardType != CardTypeEnum.Ally)
        {
            return 0;
        }

        return 1;
    }
}
