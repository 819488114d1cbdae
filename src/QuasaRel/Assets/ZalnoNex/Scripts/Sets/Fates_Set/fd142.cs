/*
 * Thriss Assault Plinth is a 3-cost artifact that gives +2 attack to its owner's Ravager allies
 * through GetAttackValueChange. Those allies are told to recompute their attack whenever that
 * value can change: on cast, on a Ravager summon, on a control change and when the plinth is
 * killed. Each of its sustain checks spends 1 resource, or deals 99 damage to itself when no mana
 * is available. When the plinth itself is destroyed, it deals 2 damage to each enemy ally.
 */
using UnityEngine;

public class ThrissAssaultPlinth : SpecificCard
{
	bool killed = false; //called by my OnKilled, set false again in OnCast - this is so that the ally doesn't get +2 attack

	public ThrissAssaultPlinth()
	{
	}

	public override void Init ()
	{
		parent.cardName = "Thriss Assault Plinth";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 3;
	}

	public override void OnCast()
	{
		// This is reset before the recompute loop below so that the Ravagers recalculate with the
		// +2 included.
		killed = false;
		GameModel.AddItem (parent);

		for(int i=0 ; i<GameModel.AlliesCount(null) ; i++)
		{
			QuasaRelCard retVal = GameModel.GetAlly(i);
			if(retVal.cardSubType == CardSubTypeEnum.Ravager)
			{
				retVal.UpdateAttack();
			}
		}


	}

	public override void OnSummoned (QuasaRelCard card)
	{
		if(card.ownerSide == parent.ownerSide && card.cardType == CardTypeEnum.Ally && card.cardSubType == CardSubTypeEnum.Ravager)
		{
			card.UpdateAttack();
		}
	}

	public override void OnKilled ()
	{
		// This is set before the loop so that each Ravager's UpdateAttack gets 0 from
		// GetAttackValueChange and drops the +2.
		killed = true;
		// The active side is saved, set to the owner's side for the side-less AlliesCount and
		// GetAlly calls, and restored after the loop.
		int curSide = GameModel.CurSide();
		GameModel.SetCurSide(parent.ownerSide);
		for(int i=0 ; i<GameModel.AlliesCount(null) ; i++)
		{
			//for each Ravager, decrease by 2
			QuasaRelCard retVal = GameModel.GetAlly(i);
			if(retVal.cardSubType == CardSubTypeEnum.Ravager)
			{
				retVal.UpdateAttack();
			}
		}
		GameModel.SetCurSide(curSide);
	}

	public override void OnDestroyed (QuasaRelCard card)
	{
		if(card != parent)
		{
			return;
		}
		MoveCameraToAll ();
		// Enemy allies are indexed by an explicit side, 1 - ownerSide, so with sides 0 and 1 an
		// owner on side 0 damages side 1's allies.
		for(int i=0 ; i<GameModel.AlliesCount(1 - parent.ownerSide, null) ; i++)
		{
			QuasaRelCard retVal = GameModel.GetAlly(1 - parent.ownerSide, i);
			retVal.Damage (2, 0, GameModel.GetHero(parent), false, false, AttackTypeEnum.None);
		}
	}

	public override void ChangeControl (QuasaRelCard card)
	{
		card.UpdateAttack ();
	}

	public override bool CanCast ()
	{
		return CanCastOnlyOneItem();
	}
	
	public override int GetAttackValueChange (QuasaRelCard card)
	{
		if(card.ownerSide != parent.ownerSide)
		{
			return 0;
		}
		if(card.cardType != CardTypeEnum.Ally)
		{
			return 0;
		}
		if(card.cardSubType != CardSubTypeEnum.Ravager)
		{
			return 0;
		}
		// The killed flag is checked last, so a dead plinth adds nothing even to matching
		// Ravagers.
		if(killed)
		{
			return 0;
		}
		return 2;
	}

	public override bool PaySustainCost (QuasaRelCard card)
	{
		if(card != parent)
		{
			return true;
		}
		// With zero mana the plinth damages itself and returns false; otherwise it spends 1
		// resource and recomputes the available mana.
		if(GameModel.availableMana == 0)
		{
			card.Damage(99, 0.0f, GameModel.GetHero(card), false, false, AttackTypeEnum.None);
			return false;
		}

		GameModel.SpendResources(1);
		GameModel.UpdateAvailableMana();
		return true;
	}
}
