/*
 * Gives this Templar ally a passive attack bonus that is figured again on each query. It gets 1
 * during its owner's turn, and 3 more once its owner's graveyard holds at least three Templar
 * cards.
 */
using UnityEngine;
using GameDataEditor;

public class AvengerOfTheFallen : SpecificCard
{

	public AvengerOfTheFallen(){
	}

	public override void Init()
	{
		parent.cardName = "Avenger of the Fallen";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Templar;
		parent.castCost = 2;
		parent.attack = 0;
		parent.maxHealth = 4;

		parent.attackType = AttackTypeEnum.Magic;
	}

	/// <summary>
	/// Adds only to this card's own attack. For example, on the owner's turn with four Templars in
	/// the graveyard it returns 1 + 3 = 4. On the opponent's turn with two Templars it returns 0.
	/// </summary>
	public override int GetAttackValueChange(QuasaRelCard card){
		if (!GameModel.CheckCanUsePassiveAbilities (parent))
			return 0;

		if (card != parent)
			return 0;
		int ret = 0;
		if (GameModel.CurSide () == parent.ownerSide) {
			ret = 1;
		}
		int templarCount = 0;
		for (int i = 0; i < GameModel.GraveyardCount (parent.ownerSide); i++) {
			QuasaRelCard checkCard = GameModel.GetGraveyard (parent.ownerSide, i);
			if (checkCard.cardSubType == CardSubTypeEnum.Templar) {
				templarCount++;
			}
		}
		if (templarCount >= 3)
			ret += 3;
		return ret;
	}
}
