/// <summary>
/// Mage armor that deals 1 damage to the hero at each turn start and has a free, untargeted ability
/// that deals 2 damage to the hero in exchange for two draws. Its owner also draws two cards
/// whenever shadow energy is used on another side's turn.
/// </summary>
public class LoestsBurden : SpecificCard
{

    public LoestsBurden() : base()
    {

    }

    public override void Init()
    {
        parent.cardName = "Loest's Burden";
        parent.rarity = RarityEnum.Epic;
        parent.usableBy = UsableBy.Mage;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Armor;
        parent.castCost = 7;
        parent.defense = 2;
        parent.durability = 4;
        parent.usesShadowEnergy = true;
    }

    public override void OnTurnStart()
    {
        GameModel.GetHero().Damage(1, 0.2f, GameModel.GetHero());
    }

    public override bool CanUseAbility()
    {
        return true;
    }

    public override int AbilityCost()
    {
        return 0; // Free activation
    }

    public override int NumberOfAbilityTargets()
    {
        return 0; // No targeting required
    }

    public override void OnUseAbility()
    {
        GameModel.GetHero().Damage(2);
        GameModel.Draw(parent.ownerSide);
        GameModel.Draw(parent.ownerSide);
    }

    public override void OnUsedShadowEnergy(QuasaRelCard card)
    {
        // Draws happen only when the current side is not this card's owner, so shadow energy spent
        // on the owner's own turn gives nothing.
        if (GameModel.CurSide() != parent.ownerSide)
        {
            GameModel.Draw(parent.ownerSide);
            GameModel.Draw(parent.ownerSide);
        }
    }
}
