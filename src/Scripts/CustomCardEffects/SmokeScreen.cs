/*
 * Rogue ability card that, while the hero isn't exhausted, exhausts the hero, disables every enemy
 * ally, draws a card for the card owner's side, then moves itself to the graveyard.
 */
using UnityEngine;

public class SmokeScreen : SpecificCard
{
	public override void Init ()
	{
		parent.cardName = "Smoke Screen";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Rogue;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 4;
	}

	public override bool CanCast ()
	{
		return !GameModel.GetHero ().isEffectivelyExhausted ();
	}

	public override void OnCast ()
	{
		GameModel.GetHero ().SetFullyExhausted (true);
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
			GameModel.GetEnemyAlly (i).Disable (1);
		}
		GameModel.Draw (parent.ownerSide);

		MoveCastCardToGraveyard ();
	}
}
