/*
 * Defines a six-cost shadow ally with steadfast that strikes back at whoever attacked its hero,
 * once that combat ends with the hero still alive.
 */
using UnityEngine;

public class KairosDoombringerCard : SpecificCard {

public KairosDoombringerCard() : base() {}

public override void Init()
{
	parent.cardName = "Kairos Doombringer";
	parent.rarity = RarityEnum.Epic;
	
	parent.usableBy = UsableBy.Shadow;
	
	parent.cardType = CardTypeEnum.Ally;
	
	parent.castCost = 6;
	
	parent.attack = 4;
	parent.maxHealth = 7;
}

public override bool CheckHasSteadfast(QuasaRelCard check)
{
	if (!GameModel.CheckCanUsePassiveAbilities (parent))
		return (false);
	
	if (check != parent)
		return (false);
	
	return (true);
}

public override void OnExitCombat(QuasaRelCard attacker, QuasaRelCard target)
{
	if (!GameModel.CheckCanUsePassiveAbilities (parent))
		return;
	
	if (target != GameModel.GetHero (parent))
		return;
	
	if (target.curHealth <= 0)
		return;
	
	// Skips attackers that died in the combat.
	if (GameModel.GraveyardContains (attacker))
		return;
	
	// Every condition for a normal attack must hold: not frozen or webbed, attack above zero, able
	// to attack, and the attacker attackable by this card.
	if (parent.IsFrozen () || parent.webbedCountdown != 0 || parent.attack <= 0 || !parent.CanAttack (false) || !attacker.CanBeAttackedBy (parent))
		return;
	
	GameModel.Attack (parent, attacker);
	
	// Input is blocked while the counterattack plays out, scaled by game speed: at speed 2 the
	// block is 5, or 3 against an ally without a weapon.
	float blockTime = 10.0f / GameManager.Instance.gameSpeed;
	
	if (attacker.cardType == CardTypeEnum.Ally && GameModel.GetWeapon (attacker) == null)
		blockTime = 6.0f / GameManager.Instance.gameSpeed;
	
	BlockInput (blockTime);
}

public override bool CanCast ()
{
	return (CanCastOnlyOneAlly ());
}

}
