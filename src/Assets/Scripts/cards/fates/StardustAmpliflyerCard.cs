/*
 * Defines a 4/5 ally with claw attacks, limited by CanCastOnlyOneAlly. Whenever its
 * OnBaseAttackGain or OnHealthGain hook runs while its passives are usable, every other ally of
 * its owner gains 1 of the same stat. Under the same passive check, it also has steadfast for
 * itself alone.
 */
using UnityEngine;

public class StardustAmpliflyerCard : SpecificCard {

	public StardustAmpliflyerCard () {


	}

	public override void Init () {


		parent.cardName = "Stardust Ampliflyer";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 5;
		parent.attack = 4;
		parent.maxHealth = 5;
	    parent.attackType = AttackTypeEnum.Claw;
		

	}

	public override bool CanCast () {
		return CanCastOnlyOneAlly ();
	}
		
	public override void OnBaseAttackGain ()
	{
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return;
		}

		for (int i = 0; i < GameModel.AlliesCount (parent.ownerSide); i ++) {
			QuasaRelCard c = GameModel.GetAlly (parent.ownerSide, i);
			// Excluding parent keeps the card from buffing itself; each other ally on the owner's
			// side gets exactly +1 per hook call.
			if (c != parent) {
				c.GainBaseAttack (1);
			}
		}
	}

	public override void OnHealthGain ()
	{
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return;
		}
		
		for (int i = 0; i < GameModel.AlliesCount (parent.ownerSide); i ++) {
			QuasaRelCard c = GameModel.GetAlly (parent.ownerSide, i);
			if (c != parent) {
				c.GainHealth (1);
			}
		}
	}

	/// <summary>
	/// Steadfast is reported only for this card and switches off whenever
	/// CheckCanUsePassiveAbilities fails.
	/// </summary>
	public override bool CheckHasSteadfast(QuasaRelCard check) {
		if (check != parent) {
			return false;
		}

		if (!GameModel.CheckCanUsePassiveAbilities (parent)) {
			return false;
		}

		return true;
	}
}
