/*
 * Defines a 6-cost Templar ally that has steadfast on itself and a 1-cost ability that is always
 * usable. Each use adds 1 attack to every ally on its side until the count resets when a turn
 * starts.
 */
using UnityEngine;

public class GuntherGeneralOfBalor : SpecificCard
{
	int usedAbilityTimes = 0;
	public GuntherGeneralOfBalor()
	{

	}
	
	public override void Init()
	{
		parent.cardName = "Gunther, General of Balor";
		parent.rarity = RarityEnum.Epic;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Templar;

		parent.castCost = 6;

		parent.attack = 2;
		parent.maxHealth = 9;
	}
	public override bool CanCast()
	{
		return CanCastOnlyOneAlly();
	}

	public override bool CheckHasSteadfast(QuasaRelCard check)
	{
		if(GameModel.CheckCanUsePassiveAbilities(parent) == false)
			return false;
		if(check != parent)
			return false;
		return true;
	}
	
	public override bool CanUseAbility()
	{
		return true;
	}
	
	public override int AbilityCost()
	{
		return 1;
	}
	
	public override void OnUseAbility()
	{
		// After raising the count, every ally re-runs UpdateAttack so the new bonus shows at once.
		usedAbilityTimes++;
		for(int i = 0; i < GameModel.AlliesCount(); i++)
			GameModel.GetAlly(i).UpdateAttack();
	}
	
	public override int GetAttackValueChange(QuasaRelCard card)
	{
		if(usedAbilityTimes == 0)
			return 0;
		if(card.cardType != CardTypeEnum.Ally)
			return 0;
		if(card.ownerSide != parent.ownerSide)
			return 0;
		// Gunther gets the bonus too; two uses in a turn give each friendly ally +2.
		return usedAbilityTimes;
	}
	
	public override void OnTurnStart()
	{
		usedAbilityTimes = 0;
		for(int i = 0; i < GameModel.AlliesCount(); i++)
			GameModel.GetAlly(i).UpdateAttack();
	}
}
