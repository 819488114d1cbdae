/// <summary>
/// Defines a Shadow ally that costs 3, with 3 attack, 4 health and a Claw attack. At each turn
/// start, if passive abilities are allowed and its health is above 0 but below maximum, it calls
/// Damage on itself with an amount of -1.
/// </summary>
public class BadWolfCard : SpecificCard
{
    public BadWolfCard()
    { }
    
    public override void Init()
	{
        parent.cardName = "Bad Wolf";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
    
        parent.cardSubType = CardSubTypeEnum.Valnotec;
        parent.castCost = 3;
        parent.attack = 3;
        parent.maxHealth = 4;
        parent.attackType = AttackTypeEnum.Claw;
    }
    public override void OnTurnStart()
    {
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return;
        }
        if(parent.curHealth < parent.maxHealth && parent.curHealth > 0)
        {
            parent.Damage(-1, 0.2f, parent);
        }
    }
}
