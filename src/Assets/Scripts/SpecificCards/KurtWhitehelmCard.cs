//Kurt Whitehelm
public class KurtWhitehelmCard : SpecificCard
{
	public KurtWhitehelmCard()
	{
	}

	public override void Init ()
	{
		parent.cardName = "Kurt Whitehelm";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 4;
		parent.attack = 3;
		parent.maxHealth = 4;
	}

	/// <summary>
	/// Any summon on this card's own side reruns UpdateAttack, so the ally-count bonus below is
	/// recomputed when a third ally arrives.
	/// </summary>
	public override void OnSummoned (QuasaRelCard card)
	{
		if (card.ownerSide != parent.ownerSide)
			return;
		parent.UpdateAttack ();
	}

	public override int GetAttackValueChange(QuasaRelCard card)
	{
		if (!GameModel.CheckCanUsePassiveAbilities(parent))
			return 0;
		if (card != parent)
			return 0;
		// Three or more allies on the owner's side give +1 attack; with two allies this returns 0.
		if (GameModel.AlliesCount (parent.ownerSide) >= 3)
			return 1;
		return 0;
	}

	public override int GetDamageReduction(QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
	{
		if (!GameModel.CheckCanUsePassiveAbilities(parent))
			return 0;
		// Only non-combat damage to this card is reduced by 1; combat damage and other cards get
		// 0.
		if (check == parent && !isCombatDamage)
			return 1;
		return 0;
	}
}
