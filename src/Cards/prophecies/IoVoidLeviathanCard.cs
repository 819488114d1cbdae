/*
 * Defines a five-cost shadow ally that gains +1 base attack and +1 health each time shadow energy
 * is used, as long as passive abilities are allowed and it is still alive.
 */
using UnityEngine;

public class IoVoidLeviathanCard : SpecificCard {

/// <summary>
/// Cleared when the card is summoned again by one specific ability; the next shadow energy use then
/// only sets the flag back and grants no growth.
/// </summary>
bool wasOnBoard = true;

public IoVoidLeviathanCard() : base() {}

public override void Init()
{
	parent.cardName = "Io Void Leviathan";
	parent.rarity = RarityEnum.Rare;
	
	parent.usableBy = UsableBy.Shadow;
	
	parent.cardType = CardTypeEnum.Ally;
	
	parent.attackType = AttackTypeEnum.Electric;
	
	parent.castCost = 5;
	
	parent.attack = 2;
	parent.maxHealth = 4;
}

public override void OnSummoned (QuasaRelCard card)
{
	if (card != parent)
		return;
	
	if (parent.summonedAlready && GameModel.gameData.attacker.cardNumber == 16 && GameModel.gameData.attacker.cardSet == CardSet.Theros && GameModel.gameData.isAbility)
		wasOnBoard = false;
}

public override void OnUsedShadowEnergy (QuasaRelCard card)
{
	if (!wasOnBoard)
	{
		wasOnBoard = true;
		return;
	}
	
	if (!GameModel.CheckCanUsePassiveAbilities(parent))
		return;
	
	if (parent.curHealth <= 0)
		return;
	
	parent.GainBaseAttack(1);
	parent.GainHealth (1);
}

}
