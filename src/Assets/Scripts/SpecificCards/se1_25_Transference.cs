/*
 * Takes the last card of the enemy deck, switches its owner side and adds it to the hand. If the
 * enemy deck is empty, the enemy hero takes 1 damage instead. No card is taken when the hand is
 * full. The cast card goes to the graveyard in every case.
 */
using UnityEngine;

public class TransferenceCard : SpecificCard
{
    public override void Init ()
    {
        parent.cardName = "Transference";
        parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Elemental;

        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 2;
    }

    public override bool CanCast ()
    {
        return true;
    }

    public override void OnCast ()
    {
		bool doIt = true;
		if (GameModel.HandCount() == GameModel.MaxHandSize())
		{
			doIt = false;
		}

		if (GameModel.EnemyDeckCount() == 0)
		{
			GameModel.GetEnemyHero().Damage(1, 0.1f);
			doIt = false;
		}
		if (doIt == true)
		{
			// Only reached with a non-empty deck, so lastCard is at least 0.
			int lastCard = GameModel.EnemyDeckCount() - 1;
			QuasaRelCard card = GameModel.GetEnemyDeck(lastCard);
			GameModel.RemoveDeck(card);
			// Flips side 0 to 1 and 1 to 0.
			card.ownerSide = 1 - card.ownerSide;
			GameModel.AddHand(card);
		
			if (card.gameObject != null)
			{
				if (card.ownerSide == 1 && GameManager.mpIsObserving == false)
				{
					sTween.rotateBy(card.gameObject, 0.5f, 0f, 0f, 0f, -0.5f);
				}
				
				Vector3 pos = card.gameObject.transform.position;
				// The moved card's object is raised 2 units on y.
				pos.y += 2;
				card.gameObject.transform.position = pos;
			}
		}
		MoveCastCardToGraveyard();
	}
	
	public override float AI_ActionScore()
	{
		return 100;
	}
}
