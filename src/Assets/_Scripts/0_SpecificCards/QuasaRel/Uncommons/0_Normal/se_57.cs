/// <summary>
/// Defines a Rare Shadow ally costing 5, with 4 attack, 5 health and a Claw attack type; it adds no
/// abilities of its own.
/// </summary>
public class MoltenDestroyerCard : SpecificCard
{
    public MoltenDestroyerCard()
    { }
    
    
    public override void Init()
	{
        parent.cardName = "Molten Destroyer";
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
    
        parent.castCost = 5;
        parent.attack = 4;
        parent.maxHealth = 5;
        parent.attackType = AttackTypeEnum.Claw;
    }
}
