using UnityEngine;

public class DimensionRipper : SpecificCard
{
public DimensionRipper()
{
}

public override void Init()
{
	parent.cardName = "Dimension Ripper";
	parent.rarity = RarityEnum.Epic;
	parent.usableBy = UsableBy.Archer;
	parent.cardType = CardTypeEnum.Item;
	parent.cardSubType = CardSubTypeEnum.Weapon;

	parent.castCost = 5;

	parent.attack = 2;
	parent.durability = 3;
}

public override float AI_ActionScore()
{
	return AI_ActionScoreHeroItem();
}

public override void OnAttackDamage(QuasaRelCard attacker, QuasaRelCard target)
{
	// When your hero attacks an opponent's card, each player draws the top card of the other player's deck.
	if (GameModel.GetHero(parent) != attacker)
	{
		return;
	}

	if (attacker.ownerSide == target.ownerSide)
	{
		return;
	}

	int oldSide = GameModel.CurSide();
	GameModel.SetCurSide(0);

	bool shouldDraw = true;

	if (GameModel.HandCount() == GameModel.MaxHandSize())
	{
		shouldDraw = false;
	}

	// The first entries in the deck
	// remember that since we are pulling it off the end that we look at the LAST entries in the deck list.
	if (GameModel.EnemyDeckCount() == 0)
	{
		GameModel.gameData.doingAttackAnimation = false;
		GameModel.GetEnemyHero().Damage(1);	// Deck out damage before going to fatigue
		GameModel.gameData.doingAttackAnimation = true;
		shouldDraw = false;
	}

	if (shouldDraw)
	{
		int index = GameModel.EnemyDeckCount() - 1;
		QuasaRelCard card = GameModel.GetEnemyDeck(index);
		GameModel.RemoveDeck(card);
		card.ownerSide = 1 - card.ownerSide;
		GameModel.AddHand(card);

		if (card.gameObject != null)
		{
			if (card.ownerSide == 1 && !GameManager.mpIsObserving)
			{
				// rotate 180 degrees to show what we are seeing.
				sTween.rotateBy(card.gameObject, 0.5f, 0, 0, 0, -0.5f);
			}

			Vector3 enemyHandPos = card.gameObject.transform.position;
			enemyHandPos.y += 2;
			card.gameObject.transform.position = enemyHandPos;
		}
	}

	GameModel.SetCurSide(1);

	shouldDraw = true;

	if (GameModel.HandCount() == GameModel.MaxHandSize())
	{
		shouldDraw = false;
	}

	// The first entries in the deck
	// remember that since we are pulling it off the end that we look at the LAST entries in the deck list.
	if (GameModel.EnemyDeckCount() == 0)
	{
		GameModel.gameData.doingAttackAnimation = false;
		GameModel.GetEnemyHero().Damage(1);	// Deck out damage before going to fatigue
		GameModel.gameData.doingAttackAnimation = true;
		shouldDraw = false;
	}

	if (shouldDraw)
	{
		GameModel.gameData.opposingPlayerHasDrawnACardThisTurn = true;
		int index = GameModel.EnemyDeckCount() - 1;
		QuasaRelCard card = GameModel.GetEnemyDeck(index);
		GameModel.RemoveDeck(card);
		card.ownerSide = 1 - card.ownerSide;
		GameModel.AddHand(card);

		if (card.gameObject != null)
		{
			if (card.ownerSide == 1 && !GameManager.mpIsObserving)
			{
				// rotate 180 degrees to show what we are seeing.
				sTween.rotateBy(card.gameObject, 0.5f, 0, 0, 0, -0.5f);
			}

			Vector3 enemyHandPos = card.gameObject.transform.position;
			enemyHandPos.y += 2;
			card.gameObject.transform.position = enemyHandPos;
		}
	}

	GameModel.SetCurSide(oldSide);
}
}
