/*
 * A location with a different effect for each side. On the owner's turn a free activation sets
 * abilityActivated; any card exiled on the owner's turn while it is set is returned to the owner's
 * hand if there is room. On the opponent's turn, for 2, side 1 - ownerSide (the current side)
 * draws a card. If that side's hand is then not full and the enemy deck is not empty, the last
 * card of the enemy deck switches sides into the current hand. If the enemy deck is empty, the
 * enemy hero instead takes 1 damage.
 */
using System;
using UnityEngine;

public class RacksulWarpedDesertCard : SpecificCard
{
	private bool abilityActivated;

	public override void Init()
	{
		parent.cardName = "Racksul: Warped Desert";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Location;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.castCost = 0;
		parent.usesShadowEnergy = true;
	}
	
	public override bool CanCast()
	{
		return GameModel.CanCastLocation(1, parent);
	}
	
	public override void OnTurnStart()
	{
		abilityActivated = false;
		abilityActivatedBeforeReset = false;
	}

	public override void OnTurnEnd()
	{
		abilityActivated = false;
		abilityActivatedBeforeReset = false;
	}

	public override void OnCast()
	{
		GameModel.AddLocation(parent);
	}

	public override int AbilityCost()
	{
		return GameModel.CurSide() == parent.ownerSide ? 0 : 2;
	}
	
	public override int NumberOfAbilityTargets()
	{
		return 0;
	}
	
	public override bool CanUseAbility()
	{
		return true;
	}

	public override void OnUseAbility()
	{
		if (GameModel.CurSide() == parent.ownerSide)
		{
			abilityActivated = true;
		}
		else
		{
			GameModel.Draw(1 - parent.ownerSide);
			
			bool success = true;
			
			// This is checked after the draw, so the draw itself can fill the hand and block the
			// steal.
			if (GameModel.HandCount() == GameModel.MaxHandSize())
			{
				success = false;
			}
			
			if (GameModel.EnemyDeckCount() == 0)
			{
				GameModel.GetEnemyHero().Damage(1, 0.1f);
				success = false;
			}
			
			if (success)
			{
				// The stolen card is always the one at the last index of the enemy deck.
				int removeIndex = GameModel.EnemyDeckCount() - 1;
				QuasaRelCard reveal = GameModel.GetEnemyDeck(removeIndex);
				GameModel.RemoveDeck(reveal);
				// Flipping ownerSide makes AddHand place the card in the current player's hand
				// rather than back in its previous owner's.
				reveal.ownerSide = 1 - reveal.ownerSide;
				GameModel.AddHand(reveal);
				
				if (reveal.gameObject != null)
				{
					// The rotation is applied only to cards now owned by side 1 and only when not
					// observing; every stolen card with a game object is raised 2 units on y.
					if ((reveal.ownerSide == 1) && !GameManager.mpIsObserving)
					{
						sTween.rotateBy(reveal.gameObject, 0.5f, 0.0f, 0.0f, 0.0f, -0.5f);
					}
					Vector3 pos = reveal.gameObject.transform.position;
					pos.y += 2.0f;
					reveal.gameObject.transform.position = pos;
				}
			}
		}
	}
	
	public override void OnKilled()
	{
		Debug.Log("OnKilled called for Mysterious Void");
		// Copies the instance flag before the card is reset, so the location can still trigger on
		// its own exile after being killed.
		abilityActivatedBeforeReset = abilityActivated;
	}

    /// <summary>
    /// Static, so this flag is shared by every instance of this class rather than kept per card.
    /// </summary>
    private static bool abilityActivatedBeforeReset = false;
    
	public override void OnCardExiled(QuasaRelCard card)
	{
		Debug.Log("OnCardExiled called for Mysterious Void");
		
		// The first condition covers any exiled card during the owner's armed turn. The second
		// covers only this location itself, exiled after OnKilled saved an armed flag.
		if (((GameModel.CurSide() == parent.ownerSide) && abilityActivated)
		|| (abilityActivatedBeforeReset && (card == parent)))
		{
			Debug.Log("ReturnToTheGame invoked within Mysterious Void");

			// With a full hand the card stays exiled, but both flags are still cleared, so the
			// activation is spent.
			if (GameModel.HandCount() < GameModel.MaxHandSize())
			{
				GameModel.ReturnToTheGame(card);
				card.ownerSide = parent.ownerSide;
				GameModel.AddHand(card);
			}
			
			abilityActivated = false;
			abilityActivatedBeforeReset = false;
		}
	}

	public override void StartTargeting()
	{
		targets.Clear();
		MoveCameraToEnemy();
	}
}
