//Raven Wildheart
public class RavenWildheartCard : SpecificCard
{
	public RavenWildheartCard()
	{
	}

	public override void Init ()
	{
		parent.cardName = "Raven Wildheart";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 5;
		parent.attack = 3;
		parent.maxHealth = 6;
	}

	public override void OnAttackDamage(QuasaRelCard attacker, QuasaRelCard target)
	{
		if (!GameModel.CheckCanUsePassiveAbilities(parent))
			return;
		if (attacker != parent)
			return;
		// After this card deals attack damage, the target's baseAttack becomes 0 and UpdateAttack
		// recomputes its current attack from that zero base.
		target.baseAttack = 0;
		target.UpdateAttack ();
	}
}
