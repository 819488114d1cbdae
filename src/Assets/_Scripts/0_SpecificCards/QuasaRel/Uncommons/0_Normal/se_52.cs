/// <summary>
/// Defines a Shadow ally costing 2, with 2 attack, 1 health and the Defender keyword; it has no
/// abilities of its own.
/// </summary>
public class DarkFlayerCard : SpecificCard
{
    public DarkFlayerCard()
    { }
    
    public override void Init()
	{
        parent.cardName = "Dark Flayer";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
    
        parent.castCost = 2;
        parent.attack = 2;
        parent.maxHealth = 1;
        parent.keywords = KeywordAbilities.Defender;
    }
}
