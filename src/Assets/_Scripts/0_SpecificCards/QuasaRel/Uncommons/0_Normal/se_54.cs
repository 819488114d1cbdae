/// <summary>
/// Defines a Shadow ally costing 2, with 2 attack, 2 health and a Claw attack type; it adds no
/// abilities or triggers.
/// </summary>
public class CarniboarCard : SpecificCard
{
    public CarniboarCard()
    { }
    
    public override void Init()
	{
        parent.cardName = "Carniboar";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
    
        parent.castCost = 2;
        parent.attack = 2;
        parent.maxHealth = 2;
        parent.attackType = AttackTypeEnum.Claw;
    }
}
