/// <summary>
/// A hero attachment that, while its owner has at most one ally, gives that ally +2 attack and
/// immunity to enemy attachments. The bonus depends on the ally count, so attacks are recalculated
/// on cast, in OnKilled, and whenever the owner summons an ally. GetAttackValueChange and
/// CheckImmuneToEnemyAttachments read the count each time they are called.
/// </summary>
public class SuperFocusCard : SpecificCard
{
    public SuperFocusCard()
    {
    }

    public override void Init()
    {
        parent.cardName = "Super Focus";
        parent.rarity = RarityEnum.Uncommon;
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

        // Only a lone ally qualifies, so it is the only one that needs an update.
        if (GameModel.AlliesCount(parent.ownerSide) == 1)
        {
            GameModel.GetAlly(0).UpdateAttack();
        }
    }

    public override void OnKilled()
    {
        if (GameModel.AlliesCount(parent.ownerSide) == 1)
        {
            GameModel.GetAlly(parent.ownerSide, 0).UpdateAttack();
        }
    }

    public override void OnSummoned(QuasaRelCard card)
    {
        if (card.ownerSide != parent.ownerSide)
        {
            return;
        }

        if (card.cardType != CardTypeEnum.Ally)
        {
            return;
        }

        // Every ally is refreshed, because summoning a second ally switches off the bonus for the
        // ally already there: 3 + 2 = 5 attack drops back to 3.
        for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++)
        {
            GameModel.GetAlly(parent.ownerSide, i).UpdateAttack();
        }
    }

    public override int GetAttackValueChange(QuasaRelCard card)
    {
        if (card.ownerSide != parent.ownerSide)
        {
            return 0;
        }

        if (card.cardType != CardTypeEnum.Ally)
        {
            return 0;
        }

        // More than one ally disables the bonus, and with zero allies there is no card to receive
        // it.
        if (GameModel.AlliesCount(parent.ownerSide) > 1)
        {
            return 0;
        }

        return 2;
    }

    public override bool CheckImmuneToEnemyAttachments(QuasaRelCard check)
    {
        if (check.ownerSide != parent.ownerSide)
        {
            return false;
        }

        if (check.cardType != CardTypeEnum.Ally)
        {
            return false;
        }

        // Uses the same ally-count rule as the attack bonus, so the immunity and the +2 switch on
        // and off together.
        if (GameModel.AlliesCount(parent.ownerSide) > 1)
        {
            return false;
        }

        return true;
    }
}
