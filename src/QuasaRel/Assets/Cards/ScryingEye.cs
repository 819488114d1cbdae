/*
 * Defines a mage artifact that is paid with shadow energy and lets its owner view the enemy's top
 * card. For an ability cost of 1, it shuffles the opposing side's deck.
 */
using UnityEngine;

public class ScryingEye : SpecificCard {

	public ScryingEye () {}

	public override void Init () {
		parent.cardName = "Scrying Eye";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 2;
		parent.usesShadowEnergy = true;
	}

	public override bool CanCast() {
		return CanCastOnlyOneItem();
	}

	public override void OnCast() {
		GameModel.AddItem(parent);

		if (Gameplay.Instance != null) {
			Gameplay.Instance.UpdateHand(1);
		}
	}

	public override bool CanViewEnemyTopCard() {
		return true;
	}

	public override int AbilityCost() {
		return 1;
	}

	public override void OnUseAbility() {
		// The shuffle amount is both deck sizes plus both heroes' current health. The current side
		// is switched to 1 - ownerSide only for the shuffle, then restored.
		int shuffleMag = GameModel.DeckCount() + GameModel.EnemyDeckCount() +
			GameModel.GetHero().curHealth + GameModel.GetEnemyHero().curHealth;
		GameModel.SetCurSide(1 - parent.ownerSide);
		GameModel.ShuffleDeck(shuffleMag);
		GameModel.SetCurSide(parent.ownerSide);
	}
}
