/*
 * Sets up a hero whose 3-cost ability lasts until the end of this turn. During that time,
 * attachment cards cost 3 less, for up to three attachments. OnBeforeCardCast counts each new
 * attachment that is cast. GetSummoningCostIncrease stops the discount once the count reaches 3.
 * OnUseAbility and OnTurnEnd reset both fields.
 */
using UnityEngine;
using SharpUnit;

public class VessSwifthands : SpecificCard
{
	bool usedAbility;
	int attachmentsSummonedWithAbility;

	public override void Init() {
		parent.cardName = "Vess Swifthands";
		parent.rarity = RarityEnum.Hero;
		parent.usableBy = UsableBy.Shadow | UsableBy.Rogue;
		parent.cardType = CardTypeEnum.Hero;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.maxHealth = 30;
		parent.usesShadowEnergy = true;
	}



	public override void OnBeforeCardCast(QuasaRelCard card, bool isAbility) {

		if (!usedAbility) {
			return;
		}

		if (card.cardSubType != CardSubTypeEnum.Attachment) {
			return;
		}

		// Attachments already on the field are not counted.
		if (GameModel.ItemsContains(card)) {
			return; // already on the field
		}

		attachmentsSummonedWithAbility++;
	}




	public override int AbilityCost() {
		return 3;
	}

	public override bool CanUseAbility() {
		return true;
	}

	public override void OnUseAbility() {
		usedAbility = true;
		attachmentsSummonedWithAbility = 0;
	}

	public override void OnTurnEnd() {

		usedAbility = false;
		attachmentsSummonedWithAbility = 0;

	}

	public override int GetSummoningCostIncrease(QuasaRelCard card) {
		if (!usedAbility) {
			return 0;
		}

		// The count rises before each cast, so the third attachment is checked at count 2 and
		// still gets -3. A fourth is checked at count 3 and gets no discount.
		if (attachmentsSummonedWithAbility >= 3) {
			return 0;
		}

		if (card.cardSubType != CardSubTypeEnum.Attachment) {
			return 0;
		}

		return -3;
	}
}
