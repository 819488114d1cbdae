/*
 * Runs a two-step location ability on its owner's turn and a one-shot effect on the opponent's
 * turn. Step one damages a chosen Twilight Tribe ally of the owner, sets partOneDone and queues
 * this card to be clicked again. Step two opens the owner's deck list, lets the player take one
 * Twilight Tribe card into hand, then shuffles the deck and clears the flag. On the opponent's
 * turn, when gameData.opposingTwilightAllyWasKilledThisTurn is set, it heals each living ally on
 * the non-owner side by 1 and removes itself from the game.
 */
using System.Collections.Generic;
using SharpUnit;

public class LorhonTwilightEncampment: SpecificCard
{
	/// <summary>
	/// This is set between the two steps. OnTurnEnd clears it so that a half-finished ability does
	/// not carry over into the next turn.
	/// </summary>
	private bool partOneDone = false;

	public override void Init()
	{
		parent.cardName = "Lorhon: Twilight Encampment";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;

		parent.cardType = CardTypeEnum.Location;
		parent.cardSubType = CardSubTypeEnum.None;

		parent.castCost = 0;

		parent.usesShadowEnergy = true;
	}
	public override bool CanCast()
	{
		return GameModel.CanCastLocation(5, parent);
	}
	public override void OnCast()
	{
		GameModel.AddLocation(parent);
	}
	public override int AbilityCost()
	{
		return (GameModel.CurSide() == parent.ownerSide) ? 1 : 0;
	}
	public override int NumberOfAbilityTargets()
	{
		// Asks for one target on the owner's turn unless step one is done and the deck is empty.
		// Every other case needs no target.
		return ((GameModel.CurSide() == parent.ownerSide) && (!partOneDone || GameModel.DeckCount() > 0)) ? 1 : 0;
	}
	public override bool CanBeCanceled()
	{
		return !partOneDone;
	}
	public override bool CanUseAbility()
	{
		if(GameModel.CurSide() == parent.ownerSide)
		{
			if(GameModel.isSimulating)
				return false;
			// Before step one this needs at least one damageable Twilight Tribe ally. After step
			// one, step two is always allowed, even when the deck holds no match.
			return partOneDone || (GetAbilityTargets().Count > 0);
		}
		else
			return GameModel.gameData.opposingTwilightAllyWasKilledThisTurn;
	}
	public override List<QuasaRelCard> GetAbilityTargets()
	{
		List<QuasaRelCard> ret = new List<QuasaRelCard>();
		if(GameModel.CurSide() == parent.ownerSide)
		{
			if(!partOneDone)
			{
				for(int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++)
				{
					QuasaRelCard card = GameModel.GetAlly(parent.ownerSide, i);
					if(card.cardSubType == CardSubTypeEnum.TwilightTribe && card.CanBeTargetedBy(GameModel.GetHero()) && card.CanBeDamaged(false))
						ret.Add(card);
				}
			}
			else
			{
				if(GameModel.CurSide() == parent.ownerSide)
				{
					for(int i = 0; i < GameModel.DeckCount(); i++)
					{
						QuasaRelCard card = GameModel.GetDeck(i);
						if(IsValidAbilityTarget(card))
							ret.Add(card);
					}
				}
			}
		}
		return ret;
	}
	private static bool IsValidAbilityTarget(QuasaRelCard check)
	{
		return (check.cardSubType == CardSubTypeEnum.TwilightTribe);
	}
	public override void StartTargeting()
	{
		ClearTargets();
		if(GameModel.CurSide() == parent.ownerSide && partOneDone)
		{
			GameModel.UnhighlightCards();
			GameModel.SetGameState(GameState.GameStateType.target);
			List<QuasaRelCard> threeTwilightTribe = new List<QuasaRelCard>();
			for(int i = 0; i < GameModel.DeckCount(); i++)
			{
				QuasaRelCard check = GameModel.GetDeck(i);
				if(IsValidAbilityTarget(check))
				{
					threeTwilightTribe.Add(check);
					GameModel.RemoveDeck(check);
					// The index steps back after each removal so the loop reads the same position
					// again.
					i--;
				}
			}
			for(int i = 0; i < threeTwilightTribe.Count; i++)
				GameModel.AddDeck(threeTwilightTribe[i]);
			GameModel.gameData.highlightedCards = GetAbilityTargets();
			DeckListDisplay.abilityCard = parent;
			DeckListDisplay.ShowDeck(parent.ownerSide);
		}
	}
	public override void OnUseAbility()
	{
		if(GameModel.CurSide() == parent.ownerSide)
		{
			if(partOneDone)
			{
				DeckListDisplay.CloseDeck();
				if(targets.Count > 0 && GameModel.HandCount() < GameModel.MaxHandSize())
				{
					GameModel.RemoveDeck(targets[0]);
					GameModel.ShowCardForPlayer(targets[0]);
					GameModel.AddHand(targets[0]);
				}
				// Value passed to ShuffleDeck, built from game state. For example, decks of 20 and
				// 18 with heroes at 15 and 12 health give 65.
				int identifier = GameModel.DeckCount() + GameModel.EnemyDeckCount() + GameModel.GetHero().curHealth + GameModel.GetEnemyHero().curHealth;
				GameModel.ShuffleDeck(GameModel.CurSide(), identifier);
				if(targets.Count == 0)
					GameModel.OnUsedShadowEnergy(parent);
				partOneDone = false;
			}
			else
			{
				targets[0].Damage(99, 0.5f, GameModel.GetHero(parent.ownerSide));
				partOneDone = true;
				GameController.queuedClickedCard = parent;
			}
		}
		else{
			for(int i = 0; i < GameModel.AlliesCount(1-parent.ownerSide); i++)
			{
				QuasaRelCard ally = GameModel.GetAlly(1-parent.ownerSide, i);
				if(ally.curHealth > 0)
					ally.GainHealth(1);
			}
			GameModel.RemoveFromTheGame(parent, true);
		}
		targets.Clear();
	}
	public override void OnTurnEnd()
	{
		partOneDone = false;
	}
}

public class LorhonTwilightEncampment_Test: TestCase
{
	private QuasaRelCard testCard;

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(181, CardSet.Lands, 0);
	}
	public override void TearDown()
	{}
	[Test]
	public void TestAbility()
	{}
}
