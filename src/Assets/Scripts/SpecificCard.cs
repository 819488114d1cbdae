/*
 * Per-card rules behaviour hangs off the card object held in parent; subclasses override the
 * virtual hooks to give one card its effects. Default rule queries answer true or false, and
 * default stat and damage hooks return neutral values, so an unmodified card changes nothing.
 * Helpers forward visual work to GameModel.game and read board state through GameModel to build
 * candidate target lists. The targets list carries the current selection: StartTargeting and
 * ClearTargets empty it, SetTarget fills it, and SelectedTargetsContains and
 * GetTargets_DifferentEnemies read it. CallbackCheck and CallbackOn let callers reach the hooks
 * through an enum value instead of a direct call.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpecificCard 
{
	public GameObject cardObj;  // 3D text object that belongs with some cards in Core                         
	/// <summary>
	/// The card this behaviour belongs to. Almost every method reads it, so it must be assigned
	/// before Init or any hook runs, or those calls throw NullReferenceException.
	/// </summary>
	public QuasaRelCard parent;

	/// <summary>
	/// Names the yes/no rule queries that CallbackCheck routes to the override of the same name; a
	/// new value needs its own case there, or CallbackCheck logs an error and answers false.
	/// </summary>
	public enum CallbackCheckEnum
	{
		CheckCanUseHaste, 
		CheckCanUseAmbush, 
		CheckCanUsePassiveAbilities, 
		CheckCanUseAbilities, 
		CheckCanGenerateShadowEnergy, 
		CheckCanUseProtector,
		CheckImmuneToEnemyAttachments,
		CheckCanUseStealth,
		CheckCanReturnToHandFromGraveyard,
		CheckCanUseHidden,
		CheckHasSteadfast,
		CheckShouldExhaustAfterAttack,
		CheckCanUseDefender,
		CheckCanItemBeDestroyed,
		CheckCanBeAblazed,
		CheckCanSupportAbilitiesPreventAttack,
		CheckHasStealth,
		CheckHasHaste,
		CheckIsDefender,
		CheckIsProtector,
		CheckHasAmbush
	}
	/// <summary>
	/// Names the event hooks that CallbackOn invokes; the casts in CallbackOn fix the layout of the
	/// argument array for each value.
	/// </summary>
	public enum CallbackOnEnum
	{
		OnAttackBy,
		OnAttackDamage,
		OnDestroyed,
		OnCardReset,
		OnKillsInCombat,
		OnUsedShadowEnergy,
		OnEnterCombat,
		OnExitCombat,
		OnTargeted,
		OnGainedShadowEnergy,
		OnCardCast,
		OnCardAbility,
		OnSacrifice,
		OnHealed,
		OnAllyLeftTheBoard,
		OnCardExiled,
		OnTopOfDeckChanged,
		OnAllyGainedHealthOrAttack,
		OnHandChanged,
		OnDiscardFromHand,
		OnDiscardFromDeck,
		OnBeforeCardCast,
		OnCardDetached,
		OnEnterGraveyard
	}

	/// <summary>
	/// SetTarget appends to this list, StartTargeting and ClearTargets empty it, and
	/// SelectedTargetsContains and GetTargets_DifferentEnemies read it. The targets parameter of
	/// BestTargetForDamage and BestTargetToDisable hides this field inside those methods.
	/// </summary>
	protected List<QuasaRelCard> targets = new List<QuasaRelCard>(); // when choosing a target for your ability, store it here

	public SpecificCard()
	{
	}

	public virtual void Init() // always overridden in subclasses
							   // set cardtype, castCost, and cardSubtype
	{
		// Base defaults that a subclass replaces with its own type and cost.
		parent.cardType = CardTypeEnum.Ability; // default values
		parent.castCost = 999;
		// Card numbers -1 and 0 both become Resource cards; every other number keeps the Ability
		// default.
		if (parent.cardNumber == -1 || parent.cardNumber == 0)
		{
			parent.cardType = CardTypeEnum.Resource;
		}
	} // Init

	/// <summary>
	/// No-op in the base class, like the two turn hooks below; subclasses override them to act each
	/// update or at the start or end of a turn.
	/// </summary>
	public virtual void OnUpdate(float deltaTime)
	{
	}
	
	public virtual void OnTurnStart()
	{
	}
	
	public virtual void OnTurnEnd()
	{
	}

	/// <summary>
	/// Forwards a visual effect to the active game; when GameModel.game is null, nothing plays and
	/// nothing else happens.
	/// </summary>
	public void DoEffect(string sfxName, QuasaRelCard effectTarget, float effectTime)
	{
		if (GameModel.game != null)
		{
			GameModel.game.DoEffect(sfxName, effectTarget, effectTime);
		}
	}

	/// <summary>
	/// Unlike the overload above, this one still runs the callback at once when there is no game,
	/// so logic chained on the effect's completion goes on in either case.
	/// </summary>
	public void DoEffect(string sfxName, QuasaRelCard effectTarget, float effectTime, Gameplay.CallbackFunction callback, bool isRotated = false)
	{
		if (GameModel.game != null)
		{
			GameModel.game.DoEffect(sfxName, effectTarget, effectTime, callback, isRotated);
		} else {
			// A null callback is allowed and is simply skipped.
			if (callback != null)
			{
				callback();
			}
		}
	}
	
	/// <summary>
	/// UpdateHand, BlockInput and HideCard below all forward to GameModel.game and do nothing when
	/// it is null.
	/// </summary>
	public void UpdateHand()
	{
		if (GameModel.game != null)
		{
			GameModel.game.UpdateHand();
		}
	}

	public void BlockInput(float blockTime)
	{
		if (GameModel.game != null)
		{
			GameModel.game.BlockInput(blockTime);
		}
	}

	public void HideCard()
	{
		if (GameModel.game != null)
		{
			GameModel.game.HideCard();
		}
	}

	/// <summary>
	/// Sends the cast card to its zone: allies go to the board; Armor, Weapon and Support subtypes
	/// and Item-typed cards go to the item list; anything else is handled as a spell and goes
	/// straight to the graveyard.
	/// </summary>
	public virtual void OnCast()
	{
		if (parent.cardType == CardTypeEnum.Ally)
		{
			GameModel.AddAlly(parent, true);
		}
		else if (parent.cardSubType == CardSubTypeEnum.Armor)
		{
			GameModel.AddItem(parent);
		}
		else if (parent.cardSubType == CardSubTypeEnum.Weapon)
		{
			GameModel.AddItem(parent);
		}
		else if (parent.cardType == CardTypeEnum.Item)
		{
			GameModel.AddItem(parent);
		}
        else if (parent.cardSubType == CardSubTypeEnum.Support)
        {
            GameModel.AddItem(parent);
        }
		else
		{ // spell
			// A spell clears the cast-in-progress card set by MoveToCastPosition, and the
			// castedFromButton flag, before it goes to the graveyard.
			GameModel.gameData.CastedCard = null;
			GameModel.gameData.castedFromButton = false;
			GameModel.AddGraveyard(parent);
		}
	} // OnCast() 

	public virtual void OnKilled()
	{
	}
	public virtual bool CallKilledWhenNotLeavingPlay()
	{
		return true;
	}
	

	public virtual void OnRevived()
	{
	}

	public virtual bool PaySustainCost(QuasaRelCard cardToSustain)
	{  // called when the sustain cost card has already been sacrificed
		return true;
	}
	/// <summary>
	/// Two gates. First, a card needing targets with none available can't be cast; for example,
	/// NumberOfTargets 1 with an empty GetTargets returns false before the subtype check. Second,
	/// Artifact and Support subtypes are limited to one copy on the owner's side. NumberOfTargets
	/// -1 skips the first gate, because -1 is not greater than 0.
	/// </summary>
	public virtual bool CanCast()
	{ // false if it's a target spell and no targets
		if (NumberOfTargets() > 0 && GetTargets().Count == 0)
		{
			return false;
		}
        if (parent.cardSubType == CardSubTypeEnum.Artifact || parent.cardSubType == CardSubTypeEnum.Support)
		{
			return CanCastOnlyOneItem();
		}
		return true;
	} // CanCast()


	/// <summary>
	/// Records the card as the one being cast, unparents it so it moves in world space, then tweens
	/// position, rotation and scale over GameManager.oneSecond with no delay. The whole method,
	/// including the CastedCard assignment, is skipped when the card has no GameObject.
	/// </summary>
	public void MoveToCastPosition()
	{
		if (parent.gameObject != null)
		{
			GameModel.gameData.CastedCard = parent;
			parent.gameObject.transform.parent = null;
			sTween.moveTo(parent.gameObject, GameManager.oneSecond, 0.0f, new Vector3(-103.0f, 166.0f, -69.6f));
			sTween.rotateTo(parent.gameObject, GameManager.oneSecond, 0.0f, Vector3.zero);
			sTween.scaleTo(parent.gameObject, GameManager.oneSecond, 0.0f, Vector3.one);
		}
	} // MoveToCastPosition

	/// <summary>
	/// Begins a new targeting pass; an override that skips this keeps the previous selection,
	/// because SetTarget appends to it.
	/// </summary>
	public virtual void StartTargeting()
	{
		targets.Clear();
	} // StartTargeting

	/// <summary>
	/// The camera positions are named from side 0's view, so for side 1 Enemy and Player are
	/// swapped; the result always looks at the opponent of the current side. MoveCameraToPlayer
	/// below does the reverse.
	/// </summary>
	protected void MoveCameraToEnemy()
	{
		if (GameModel.CurSide() == 0)
		{
			CameraControl.MoveCamera(CameraControl.CameraPosition.Enemy);
		}
		else
		{
			CameraControl.MoveCamera(CameraControl.CameraPosition.Player);
		}
	}

	protected void MoveCameraToPlayer()
	{
		if (GameModel.CurSide() == 0)
		{
			CameraControl.MoveCamera(CameraControl.CameraPosition.Player);
		}
		else
		{
			CameraControl.MoveCamera(CameraControl.CameraPosition.Enemy);
		}
	}

	protected void MoveCameraToAll()
	{
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
	}

	/// <summary>
	/// Ends a cast: it clears CastedCard, adds the card to the graveyard and hides the cast view.
	/// Exile is applied after the graveyard add, only when exileWhenMovedToGraveyard is set. The
	/// card is then taken out of the item and ally lists, so it is not also still listed on the
	/// board.
	/// </summary>
	protected void MoveCastCardToGraveyard()
	{
		GameModel.gameData.CastedCard = null;
		GameModel.AddGraveyard(parent);
		if (GameModel.game)
		{
			GameModel.game.HideCard();
		}
		if(parent.exileWhenMovedToGraveyard)
		{
			GameModel.RemoveFromTheGame(parent, true);
		}
		GameModel.RemoveItem(parent);
		GameModel.RemoveAlly(parent);
	} // MoveCastCardToGraveyard

	/// <summary>
	/// True when the card was picked through SetTarget since the last clear.
	/// </summary>
	public bool SelectedTargetsContains(QuasaRelCard card)
	{
		return targets.Contains(card);
	} // SelectedTargetsContains

	/// <summary>
	/// Ally and Hero cards default to every targetable enemy. Any other card type gets an empty
	/// list, which makes CanCast fail when NumberOfTargets is positive.
	/// </summary>
	public virtual List<QuasaRelCard> GetTargets()
	{ // a list of valid targets - random minions, assassins, assassins in stealth, etc.
		if (parent.cardType == CardTypeEnum.Ally || parent.cardType == CardTypeEnum.Hero)
		{
			return GetTargets_AllEnemies();
		}
		List<QuasaRelCard> emptyList = new List<QuasaRelCard>();
		return emptyList;
	} // GetTargets()

	/// <summary>
	/// Puts the enemy hero first, when it exists and is targetable, then targetable enemy allies in
	/// board order. AI_PickBestTarget takes index 0 by default, so this order decides its pick.
	/// </summary>
	protected List<QuasaRelCard> GetTargets_AllEnemies()
	{
		List<QuasaRelCard> ret = new List<QuasaRelCard>();
		if (GameModel.GetEnemyHero() != null && GameModel.GetEnemyHero().CanBeTargetedBy())
		{
			ret.Add(GameModel.GetEnemyHero());
		}
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
		{
			if (GameModel.GetEnemyAlly(i).CanBeTargetedBy())
			{
				ret.Add(GameModel.GetEnemyAlly(i));
			}
		}
		return ret;
	} // GetTargets_AllEnemies

	/// <summary>
	/// Takes every targetable entry in the enemy item list, whatever its type or subtype; that
	/// includes Support cards, because OnCast puts them in the same list.
	/// </summary>
	protected List<QuasaRelCard> GetTargets_AllEnemyItemsOrSupportAbilities()
	{
        List<QuasaRelCard> ret = new List<QuasaRelCard>();
        for (int i = 0; i < GameModel.EnemyItemsCount(); i++)
        {
            QuasaRelCard card = GameModel.GetEnemyItem(i);
            if (card.CanBeTargetedBy())
            {
                ret.Add(card);
            }
        }
        return ret;
	} // GetTargets_AllEnemyItemsOrSupportAbilities
	
	/// <summary>
	/// Narrows the list above to cardType Item, so entries of another type, such as a Support
	/// subtype with a non-Item type, are left out.
	/// </summary>
	protected List<QuasaRelCard> GetTargets_AllEnemyItemsOnly()
	{
		List<QuasaRelCard> ret = new List<QuasaRelCard>();
		for (int i = 0; i < GameModel.EnemyItemsCount(); i++)
		{
			QuasaRelCard card = GameModel.GetEnemyItem(i);
			if (card.CanBeTargetedBy() && card.cardType == CardTypeEnum.Item)
			{
				ret.Add(GameModel.GetEnemyItem(i));
			}
		}
		return ret;
	} // GetTargets_AllEnemyItemsOnly

	/// <summary>
	/// Takes targetable enemy Artifacts that do not already carry a copy of this card. The inner
	/// loop flags any attached card with the same cardNumber and cardSet; every _ForAttachment
	/// helper below repeats this copy check.
	/// </summary>
	protected List<QuasaRelCard> GetTargets_AllEnemyArtifacts_ForAttachment()
	{
		List<QuasaRelCard> ret = new List<QuasaRelCard>();
		for (int i = 0; i < GameModel.EnemyItemsCount(); i++)
		{
			bool found = false;
			QuasaRelCard card = GameModel.GetEnemyItem(i);
			for (int j = 0; j < card.attachedCards.Count; j++)
			{
				if (card.attachedCards[j].cardNumber == parent.cardNumber && card.attachedCards[j].cardSet == parent.cardSet)
				{
					found = true;
				}
			}
			if (!found && card.CanBeTargetedBy() && card.cardSubType == CardSubTypeEnum.Artifact)
			{
				ret.Add(GameModel.GetEnemyItem(i));
			}
		}
		return ret;
	} // GetTargets_AllEnemyArtifacts_ForAttachment
	/// <summary>
	/// Same copy check as above, but accepts any subtype except Trap instead of only Artifacts.
	/// </summary>
	protected List<QuasaRelCard> GetTargets_AllEnemyArtifactWeaponArmor_ForAttachment()
	{
		List<QuasaRelCard> ret = new List<QuasaRelCard>();
		for (int i = 0; i < GameModel.EnemyItemsCount(); i++)
		{
			bool found = false;
			QuasaRelCard card = GameModel.GetEnemyItem(i);
			for (int j = 0; j < card.attachedCards.Count; j++)
			{
				if (card.attachedCards[j].cardNumber == parent.cardNumber && card.attachedCards[j].cardSet == parent.cardSet)
				{
					found = true;
				}
			}
			if (!found && card.CanBeTargetedBy() && card.cardSubType != CardSubTypeEnum.Trap)
			{
				ret.Add(GameModel.GetEnemyItem(i));
			}
		}
		return ret;
	} // GetTargets_AllEnemyArtifactWeaponArmor_ForAttachment

	/// <summary>
	/// Same filter as GetTargets_AllEnemies, without the hero.
	/// </summary>
	protected List<QuasaRelCard> GetTargets_EnemyAllies()
	{
		List<QuasaRelCard> ret = new List<QuasaRelCard>();
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
		{
			if (GameModel.GetEnemyAlly(i).CanBeTargetedBy())
			{
				ret.Add(GameModel.GetEnemyAlly(i));
			}
		}
		return ret;
	} // GetTargets_EnemyAllies

	/// <summary>
	/// Expects the own hero to exist, because GetHero's result is used directly; hero first, then
	/// allies, each filtered by CanBeTargetedBy.
	/// </summary>
	protected List<QuasaRelCard> GetTargets_AllFriendly()
	{
		List<QuasaRelCard> ret = new List<QuasaRelCard>();
		if (GameModel.GetHero().CanBeTargetedBy())
		{
			ret.Add(GameModel.GetHero());
		}
		for (int i = 0; i < GameModel.AlliesCount(); i++)
		{
			if (GameModel.GetAlly(i).CanBeTargetedBy())
			{
				ret.Add(GameModel.GetAlly(i));
			}
		}
		return ret;
	} // GetTargets_AllFriendly
	
	protected List<QuasaRelCard> GetTargets_FriendlyAllies()
	{
		List<QuasaRelCard> ret = new List<QuasaRelCard>();
		for (int i = 0; i < GameModel.AlliesCount(); i++)
		{
			if (GameModel.GetAlly(i).CanBeTargetedBy())
			{
				ret.Add(GameModel.GetAlly(i));
			}
		}
		return ret;
	} // GetTargets_FriendlyAllies
	
	/// <summary>
	/// Friendly allies that pass CanBeTargetedBy and don't already have a copy of this card
	/// attached.
	/// </summary>
	protected List<QuasaRelCard> GetTargets_FriendlyAllies_ForAttachment()
	{
		List<QuasaRelCard> ret = new List<QuasaRelCard>();
		for (int i = 0; i < GameModel.AlliesCount(); i++)
		{
			bool found = false;
			QuasaRelCard card = GameModel.GetAlly(i);
			for (int j = 0; j < card.attachedCards.Count; j++)
			{
				if (card.attachedCards[j].cardNumber == parent.cardNumber && card.attachedCards[j].cardSet == parent.cardSet)
				{
					found = true;
				}
			}
			if (!found && card.CanBeTargetedBy())
			{
				ret.Add(card);
			}
		}
		return ret;
	} // GetTargets_FriendlyAllies_ForAttachment

	/// <summary>
	/// Enemy-ally version of the friendly helper above: same copy check and targetability filter.
	/// </summary>
	protected List<QuasaRelCard> GetTargets_EnemyAllies_ForAttachment()
	{
		List<QuasaRelCard> ret = new List<QuasaRelCard>();
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
		{
			bool found = false;
			QuasaRelCard card = GameModel.GetEnemyAlly(i);
			for (int j = 0; j < card.attachedCards.Count; j++)
			{
				if (card.attachedCards[j].cardNumber == parent.cardNumber && card.attachedCards[j].cardSet == parent.cardSet)
				{
					found = true;
				}
			}
			if (!found && card.CanBeTargetedBy())
			{
				ret.Add(card);
			}
		}
		return ret;
	} // GetTargets_EnemyAllies_ForAttachment

	/// <summary>
	/// Passes targeter on to CanBeTargetedBy, and has no copy check, so an enemy ally that already
	/// carries this card can be returned again.
	/// </summary>
	protected List<QuasaRelCard> GetTargets_EnemyAllies_ForDisable(QuasaRelCard targeter = null)
	{
		List<QuasaRelCard> ret = new List<QuasaRelCard>();
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
		{
			QuasaRelCard card = GameModel.GetEnemyAlly(i);
			if (card.CanBeTargetedBy(targeter))
			{
				ret.Add(card);
			}
		}
		return ret;
	} // GetTargets_EnemyAllies_ForDisable

	/// <summary>
	/// Applies the copy check to the enemy hero, then to each enemy ally. The enemy hero is used
	/// without a null check here, so it must exist when this is called.
	/// </summary>
	protected List<QuasaRelCard> GetTargets_AllEnemies_ForAttachment()
	{
		List<QuasaRelCard> ret = new List<QuasaRelCard>();
		bool found = false;
		QuasaRelCard card = GameModel.GetEnemyHero();
		for (int j=0;j<card.attachedCards.Count;j++)
		{
			if (card.attachedCards[j].cardNumber == parent.cardNumber && card.attachedCards[j].cardSet == parent.cardSet)
			{
				found = true;
			}
		}
		if (!found && card.CanBeTargetedBy())
		{
			ret.Add(card);
		}

		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
		{
			// found is shared with the hero check above, so it has to be reset for each ally;
			// otherwise one match would drop every later ally.
			found = false;
			card = GameModel.GetEnemyAlly(i);
			for (int j = 0; j < card.attachedCards.Count; j++)
			{
				if (card.attachedCards[j].cardNumber == parent.cardNumber && card.attachedCards[j].cardSet == parent.cardSet)
				{
					found = true;
				}
			}
			if (!found && card.CanBeTargetedBy())
			{
				ret.Add(card);
			}
		}
		return ret;
	} // GetTargets_AllEnemies_ForAttachment

	/// <summary>
	/// Unlike the enemy version, these candidates are not filtered by CanBeTargetedBy; only the
	/// copy check decides. The own hero must exist, because its attachedCards is read directly.
	/// </summary>
	protected List<QuasaRelCard> GetTargets_AllFriendly_ForAttachment()
	{
		List<QuasaRelCard> ret = new List<QuasaRelCard>();
		bool found = false;
		QuasaRelCard cardHero = GameModel.GetHero();
		for (int j = 0; j < cardHero.attachedCards.Count; j++)
		{
			if (cardHero.attachedCards[j].cardNumber == parent.cardNumber && cardHero.attachedCards[j].cardSet == parent.cardSet)
			{
				found = true;
			}
		}
		if (!found)
		{
			ret.Add(cardHero);
		}

		for (int i = 0; i < GameModel.AlliesCount(); i++)
		{
			found = false;
			QuasaRelCard card = GameModel.GetAlly(i);
			for (int j = 0; j < card.attachedCards.Count; j++)
			{
				if (card.attachedCards[j].cardNumber == parent.cardNumber && card.attachedCards[j].cardSet == parent.cardSet)
				{
					found = true;
				}
			}
			if (!found)
			{
				ret.Add(card);
			}
		}
		return ret;
	} // GetTargets_AllFriendly_ForAttachment
	
	/// <summary>
	/// Friendly allies are added as they are, while enemy allies must pass CanBeTargetedBy.
	/// </summary>
	protected List<QuasaRelCard> GetTargets_AllAllies()
	{  // friendly and enemy
		List<QuasaRelCard> ret = new List<QuasaRelCard>();
		for (int i = 0; i < GameModel.AlliesCount(); i++)
		{
			ret.Add(GameModel.GetAlly(i));
		}
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
		{
			if (GameModel.GetEnemyAlly(i).CanBeTargetedBy())
			{
				ret.Add(GameModel.GetEnemyAlly(i));
			}
		}
		return ret;
	} // GetTargets_AllAllies
	/// <summary>
	/// Enemies not yet in the targets selection, so each pick in a multi-target choice is a new
	/// card. Example: with hero, A and B all targetable and A already chosen, the result is hero,
	/// B.
	/// </summary>
	protected List<QuasaRelCard> GetTargets_DifferentEnemies()
	{
		List<QuasaRelCard> ret = new List<QuasaRelCard>();
		QuasaRelCard hero = GameModel.GetEnemyHero();
		if (hero != null && hero.CanBeTargetedBy() && !targets.Contains(hero))
		{
			ret.Add(hero);
		}
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
		{
			if (GameModel.GetEnemyAlly(i).CanBeTargetedBy() && !targets.Contains(GameModel.GetEnemyAlly(i)))
			{
				ret.Add(GameModel.GetEnemyAlly(i));
			}
		}
		return ret;
	} // GetTargets_DifferentEnemies

	/// <summary>
	/// Collects attachments from six zones in a fixed order: own hero, own allies, own items, enemy
	/// hero, enemy allies, enemy items. An attachment is taken only when both it and its host pass
	/// CanBeTargetedBy(targeter). The variable hero is reused for every host, not only for heroes.
	/// </summary>
	protected List<QuasaRelCard> GetTargets_AllAttachments(QuasaRelCard targeter = null)
	{
		List<QuasaRelCard> ret = new List<QuasaRelCard>();
		QuasaRelCard hero = GameModel.GetHero();
		if (hero != null && hero.CanBeTargetedBy(targeter))
		{
			for (int i = 0; i < hero.attachedCards.Count; i++)
			{
				if (hero.attachedCards[i].CanBeTargetedBy(targeter))
				{
					ret.Add(hero.attachedCards[i]);
				}
			}
		}
		for (int i = 0; i < GameModel.AlliesCount(); i++)
		{
			hero = GameModel.GetAlly(i);
			if (hero.CanBeTargetedBy(targeter))
			{
				for (int j = 0; j < hero.attachedCards.Count; j++)
				{
					if (hero.attachedCards[j].CanBeTargetedBy(targeter))
					{
						ret.Add(hero.attachedCards[j]);
					}
				}
			}
		}

		for (int i = 0; i < GameModel.ItemsCount(); i++)
		{
			hero = GameModel.GetItem(i);
			if (hero.CanBeTargetedBy(targeter))
			{
				for (int j = 0; j < hero.attachedCards.Count; j++)
				{
					if (hero.attachedCards[j].CanBeTargetedBy(targeter))
					{
						ret.Add(hero.attachedCards[j]);
					}
				}
			}
		}

		hero = GameModel.GetEnemyHero();
		if (hero != null && hero.CanBeTargetedBy(targeter))
		{
			for (int i = 0; i < hero.attachedCards.Count; i++)
			{
				if (hero.attachedCards[i].CanBeTargetedBy(targeter))
				{
					ret.Add(hero.attachedCards[i]);
				}
			}
		}

		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
		{
			hero = GameModel.GetEnemyAlly(i);
			if (hero.CanBeTargetedBy(targeter))
			{
				for (int j = 0; j < hero.attachedCards.Count; j++)
				{
					if (hero.attachedCards[j].CanBeTargetedBy(targeter))
					{
						ret.Add(hero.attachedCards[j]);
					}
				}
			}
		}

		for (int i = 0; i < GameModel.EnemyItemsCount(); i++)
		{
			hero = GameModel.GetEnemyItem(i);
			if (hero.CanBeTargetedBy(targeter))
			{
				for (int j = 0; j < hero.attachedCards.Count; j++)
				{
					if (hero.attachedCards[j].CanBeTargetedBy(targeter))
					{
						ret.Add(hero.attachedCards[j]);
					}
				}
			}
		}
		return ret;
	} // GetTargets_AllAttachments

	public virtual int NumberOfTargets()
	{ // -1 = any number of targets, 0 = no targets, 1 = 1 target
		// A base card takes no targets, so CanCast skips its target gate and
		// IsSummonedAbilityTargeted returns false.
		return 0;
	} // NumberOfTargets

	/// <summary>
	/// A single-target card replaces its selection instead of adding to it. While an ability is in
	/// use (gameData.isAbility), the ability's target count is checked the same way. Example:
	/// NumberOfTargets -1 outside an ability keeps all three cards after three calls, while
	/// NumberOfTargets 1 keeps only the last.
	/// </summary>
	public virtual void SetTarget(QuasaRelCard obj)
	{
		if (NumberOfTargets() == 1)
		{
			targets.Clear();
		}
		if (GameModel.gameData.isAbility && NumberOfAbilityTargets() == 1)
		{
			targets.Clear();
		}
		targets.Add(obj);
		return;
	} // SetTarget

	public void ClearTargets()
	{
		targets.Clear();
	} // ClearTargets

	public virtual int AbilityCost()
	{
		// The base cost is 999, while CanUseAbility stays true; a card with a real ability
		// overrides both as needed.
		return 999;
	} // AbilityCost

	public virtual bool CanUseAbility()
	{
		return true;
	} // CanUseAbility

	public virtual int NumberOfAbilityTargets()
	{
		return 0;
	} // NumberOfAbilityTargets

	public virtual bool DisableDragWhenCast()
	{ // for cards with targeting lines
		return false;
	} // DisableDragWhenCast

	public virtual List<QuasaRelCard> GetAbilityTargets()
	{
		List<QuasaRelCard> emptyList = new List<QuasaRelCard>();
		return emptyList;
	} // GetAbilityTargets

	public virtual void OnUseAbility()
	{
	} // OnUseAbility

	public virtual void OnSummoned(QuasaRelCard card)
	{
	} // OnSummoned
	
	public virtual void OnDestroyed(QuasaRelCard card)
	{
	} // OnDestroyed

	public virtual void OnAttackDamage(QuasaRelCard attacker, QuasaRelCard target)
	{
	} // OnAttackDamage
	
	public virtual void OnAttackBy(QuasaRelCard attacker, QuasaRelCard target)
	{
	} // OnAttackBy
	
	public virtual bool CanAttack(QuasaRelCard check)
	{
		return true;
	} // CanAttack
	
	public virtual bool CanDefend()
	{
		return true;
	} // CanDefend
	
	public virtual bool CanBeTargeted(QuasaRelCard check, QuasaRelCard targeter)
	{
		return true;
	} // CanBeTargeted

	/// <summary>
	/// Unparents the card's GameObject and resets its local scale to 1, removes the card from its
	/// host's attachedCards, and destroys it unless dontKill is set. parentLeftPlay is not read in
	/// the base version. attachedTo must be set, because it is used without a check.
	/// </summary>
	public virtual void Detatch(bool dontKill, bool parentLeftPlay)
	{
		if (parent.gameObject)
		{
			parent.gameObject.transform.parent = null;
			parent.gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		}
		var hero = parent.attachedTo;
		hero.attachedCards.Remove(parent);
		if (!dontKill)
		{
			parent.DestroyCard();
		}
	} // Detatch
		
	/// <summary>
	/// Uses ability targets when the card has any and is not in its hand; otherwise it uses cast
	/// targets. It returns null for an empty list and otherwise just the first entry, so the order
	/// of the GetTargets helpers decides the base pick.
	/// </summary>
	public virtual QuasaRelCard AI_PickBestTarget()
	{
		List<QuasaRelCard> targetList = new List<QuasaRelCard>();
		if (NumberOfAbilityTargets() > 0 && !GameModel.HandContains(parent))
		{
			targetList = GetAbilityTargets();
		}
		else
		{
			targetList = GetTargets();
		}
		if (targetList.Count == 0)
		{
			return null;
		}
		return targetList[0];
	} // AI_PickBestTarget

	/// <summary>
	/// Each target's value is its castCost, or 5 for a Hero. The score is that value, doubled when
	/// curHealth &lt;= damage, and forced to 1 when the target can't be damaged. Example: with
	/// damage 3, an ally costing 4 with 2 health scores 8 and a hero with 20 health scores 5, so
	/// the ally wins. Ties keep the earlier index, because the test is strict. The list must not be
	/// empty; if no score beats 0, index 0 is returned.
	/// </summary>
	protected QuasaRelCard BestTargetForDamage(List<QuasaRelCard> targets, int damage)
	{
		int maxScore = 0;
		int bestTarget = 0;
		for (int i = 0; i < targets.Count; i++)
		{
			int score = 0;
			QuasaRelCard thisCard = targets[i];
			int value = thisCard.castCost;
			if (thisCard.cardType == CardTypeEnum.Hero)
			{
				value = 5; // go for the heroes.
			}
			score += value;
			if (thisCard.curHealth <= damage)
			{
				score += value;
			}
			if (!thisCard.CanBeDamaged(false))
			{
				score = 1;
			}
			if (score > maxScore)
			{
				bestTarget = i;
				maxScore = score;
			}
		}
		return targets[bestTarget];
	} // BestTargetForDamage

	/// <summary>
	/// Picks the first target with the largest castCost + attack among those that can attack.
	/// Example: A (cost 2, attack 3) against B (cost 4, attack 3, can't attack) picks A. If none
	/// qualifies, index 0 is returned whatever its CanAttack, so the list must not be empty.
	/// </summary>
	protected QuasaRelCard BestTargetToDisable(List<QuasaRelCard> targets)
	{
		int maxScore = 0;
		int bestTarget = 0;
		for (int i = 0; i < targets.Count; i++)
		{
			QuasaRelCard thisCard = targets[i];
			if (thisCard.castCost + thisCard.attack > maxScore && thisCard.CanAttack())
			{
				maxScore = thisCard.castCost + thisCard.attack;
				bestTarget = i;
			}
		}
		return targets[bestTarget];
	} // BestTargetToDisable

	public virtual float AI_ActionScore()
	{
		// Base cards score 0, which gives the AI no special reason to play them.
		return 0.0f;
	}

	public float AI_ActionScoreHeroItem()
	{ // prevent the AI from trying to put one weapon on after another, or the same armor item.
		for (int i = 0; i < GameModel.ItemsCount(); i++)
		{
			// Returns -100 as soon as one of the own items shares this card's cardType; it returns
			// 100 when none does or when there are no items.
			if (GameModel.GetItem(i).cardType == parent.cardType)
			{
				return -100.0f;
			}
		}
		return 100.0f;
	} // AI_ActionScoreHeroItem

	/// <summary>
	/// False when the owner's side, taken from parent.ownerSide, already holds an item with this
	/// card's number and set; only that side's items are checked.
	/// </summary>
	public bool CanCastOnlyOneItem()
	{
		for (int i = 0; i < GameModel.ItemsCount(parent.ownerSide); i++)
		{
			if (GameModel.GetItem(parent.ownerSide, i).cardNumber == parent.cardNumber && GameModel.GetItem(parent.ownerSide, i).cardSet == parent.cardSet)
			{
				return false;
			}
		}
		return true;
	} // CanCastOnlyOneItem
	
	/// <summary>
	/// Same copy check over the allies that GameModel.AlliesCount and GetAlly return, which take no
	/// side argument here.
	/// </summary>
	public bool CanCastOnlyOneAlly()
	{
		for (int i = 0; i < GameModel.AlliesCount(); i++)
		{
			if (GameModel.GetAlly(i).cardNumber == parent.cardNumber && GameModel.GetAlly(i).cardSet == parent.cardSet)
			{
				return false;
			}
		}
		return true;
	} // CanCastOnlyOneAlly

	/// <summary>
	/// The damage and stat modifier hooks from here on return neutral values in the base class: 0
	/// for increases, reductions and value changes, AttackTypeEnum.None for type changes. A card
	/// that overrides none of them leaves combat math unchanged.
	/// </summary>
	public virtual int GetAttackDamageIncrease(QuasaRelCard check, int dmg)
	{
		return 0;
	} // GetAttackDamageIncrease

	public virtual int GetAttackDamageReduction(QuasaRelCard check, int dmg)
	{
		return 0;
	} // GetAttackDamageReduction

	public virtual bool CannotReduceAnyDamageAtAll(QuasaRelCard check)
	{
		return false;
	} // CannotReduceAnyDamageAtAll
		
	public virtual int GetDefendDamageIncrease(QuasaRelCard check, int dmg)
	{
		return 0;
	} // GetDefendDamageIncrease
	
	public virtual int GetDefendDamageReduction(QuasaRelCard check, int dmg)
	{
		return 0;
	} // GetDefendDamageReduction
	
	public virtual int GetDealtDamageReduction(int damage, bool isCombatDamage)
	{
		return 0;
	} // GetDealtDamageReduction

	public virtual int GetDamageReduction(QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
	{
		return 0;
	} // GetDamageReduction
		
	public virtual void OnSpecialCase()
	{
	} // OnSpecialCase

	public virtual void WeaponKilledAlly(bool opposingAlly)
	{
	}
	
	public virtual void ChangeControl(QuasaRelCard card)
	{
	}
		
	public virtual int GetAttackValueChange(QuasaRelCard card)
	{ // card is the card being checked
		return 0;
	}
	
	public virtual int GetDefenseValueChange(QuasaRelCard card)
	{
		return 0;
	}
	
	public virtual AttackTypeEnum GetAttackTypeChange(QuasaRelCard card)
	{
		return AttackTypeEnum.None;
	}
	
	public virtual bool CanBeAttacked(QuasaRelCard check)
	{
		return true;
	}
	
	public virtual bool CanBeAttackedBy(QuasaRelCard check, QuasaRelCard attacker)
	{
		return true;
	}
	
	public virtual bool CanBeIncapacitated()
	{
		return true;
	}
	
	public virtual bool CanBeDamaged(QuasaRelCard check)
	{
		return true;
	}

	public virtual int GetExtraDurabilityLoss(QuasaRelCard card)
	{
		return 0;
	}

	public virtual bool CanViewEnemyHand(int checkSide)
	{
		return false;
	}

	public virtual bool CanViewTopCard()
	{
		return false;
	}

	public virtual bool CanViewEnemyTopCard()
	{
		return false;
	}

	/// <summary>
	/// The CheckCan... permission hooks default to true, and the CheckHas... and CheckIs... trait
	/// hooks default to false; CallbackCheck reaches all of them by enum.
	/// </summary>
	public virtual bool CheckCanUseHaste(QuasaRelCard check)
	{
		return true;
	}
	public virtual bool CheckCanUsePassiveAbilities(QuasaRelCard check)
	{
		return true;
	}
	public virtual bool CheckCanUseAbilities(QuasaRelCard check)
	{
		return true;
	}

	public virtual void OnCardAttached(QuasaRelCard attachedCard)
	{
	}

	public virtual void OnDamage(QuasaRelCard damagedCard, DamageInfo di)
	{
	}

	public virtual bool IgnoresStealth(QuasaRelCard target, QuasaRelCard attacker)
	{
		return false;
	}
	public virtual bool IgnoresProtector(QuasaRelCard card)
	{
		return false;
	}

	public virtual void OnFrozen()
	{
	}

	public virtual void OnBaseAttackGain()
	{
	}
	public virtual void OnHealthGain()
	{
	}
	public virtual void OnAllyLeftTheBoard(int side)
	{
	}
	public virtual void OnTopOfDeckChanged(int side)
	{
	}
	public virtual void OnAllyGainedHealthOrAttack(QuasaRelCard ally)
	{
	}
	public virtual void OnUsedShadowEnergy(QuasaRelCard card)
	{
	}
	public virtual bool CheckCanUseAmbush(QuasaRelCard check)
	{
		return true;
	}
		
	public virtual bool CheckHasSteadfast(QuasaRelCard check)
	{
		return false;
	}

	public virtual bool CheckHasAmbush(QuasaRelCard check)
	{
		return false;
	}

	public virtual int GetSummoningCostIncrease(QuasaRelCard card)
	{ // card being checked
		return 0;
	}

	public virtual bool CheckCanUseStealth(QuasaRelCard check)
	{
		return true;
	}

	public virtual bool CheckCanUseHidden(QuasaRelCard check)
	{
		return true;
	}
	public virtual bool CheckCanUseProtector(QuasaRelCard check)
	{
		return true;
	}
	public virtual bool CheckImmuneToEnemyAttachments(QuasaRelCard check)
	{
		return false;
	}
	public virtual bool AllowHeroToAttackTwice()
	{
		return false;
	}
	public virtual void OnEnterCombat(QuasaRelCard attacker, QuasaRelCard target)
	{
	}
	public virtual void OnTargeted(QuasaRelCard targeter, QuasaRelCard target)
	{
	}
	public virtual void OnGainedShadowEnergy(QuasaRelCard card)
	{
	}
	public virtual void OnExitCombat(QuasaRelCard attacker, QuasaRelCard target)
	{
	}
	public virtual bool CheckShouldExhaustAfterAttack(QuasaRelCard check)
	{
		return true;
	}
	public virtual bool CheckCanGenerateShadowEnergy(QuasaRelCard check)
	{
		return true;
	}
	public virtual bool CheckIsProtector(QuasaRelCard checkCard)
	{
		return false;
	}

	public virtual bool CheckIsDefender(QuasaRelCard checkCard, QuasaRelCard attacker)
	{
		return false;
	}

	public virtual bool CheckCanUseDefender(QuasaRelCard check)
	{
		return true;
	}

	public virtual bool CheckCanItemBeDestroyed(QuasaRelCard card)
	{
		return true;
	}

	/// <summary>
	/// Both default to true, so armor reduction and ally and armor damage reduction stay in effect
	/// unless a card overrides them.
	/// </summary>
	public virtual bool ArmorCanReduceWeaponDamage()
	{
		return true;
	}
	public virtual bool AllyAndArmorAbilitiesCanReduceDamage()
	{
		return true;
	}

	public virtual void OnCardCast(QuasaRelCard card)
	{
	}

	public virtual void OnCardAbility(QuasaRelCard card)
	{
	}

	public virtual bool CanBeFrozen()
	{
		return true;
	}
	public virtual bool CanBeDisabled()
	{
		return true;
	}

	/// <summary>
	/// The base returns the amount passed in, unchanged. This hook therefore gives the resulting
	/// healing amount, not a delta like the Get...Reduction hooks, which return 0.
	/// </summary>
	public virtual int GetHealingReduced(QuasaRelCard check, int dmg)
	{
		return dmg;
	}

	public virtual void OnSacrifice(QuasaRelCard card)
	{
	}

	public virtual bool CheckCanBeAblazed(QuasaRelCard check)
	{
		return true;
	}

	public virtual void OnHealed(QuasaRelCard card, QuasaRelCard source, int amount)
	{
	}

	/// <summary>
	/// False when the own hero already has an attachment matching this card's number and set,
	/// tested with IsCardNumber; the own hero must exist.
	/// </summary>
	public bool CanCastAttachmentOnHero()
	{
		QuasaRelCard card = GameModel.GetHero();
		for (int i = 0; i < card.attachedCards.Count; i++)
		{
			if (card.attachedCards[i].IsCardNumber(parent.cardNumber, parent.cardSet))
			{
				return false;
			}
		}
		// can this card attach to the hero?
		return true;
	}

	public virtual void OnHandChanged(int side)
	{

	}
	
	public virtual void OnDiscardFromHand(int side, QuasaRelCard discardedCard)
	{

	}

	public virtual void OnDiscardFromDeck(int side, QuasaRelCard discardedCard)
	{

	}

	public virtual void AfterDiscardedFromAnywhere(int side)
	{

	}

	public virtual bool CanBePoisoned()
	{
		return true;
	}

	public virtual bool CanBeDamagedByShard()
	{
		return true;
	}

	public virtual void OnBeforeCardCast(QuasaRelCard card, bool isAbility)
	{

	}

	public virtual void OnCardDetached(QuasaRelCard attachedTo, QuasaRelCard removed, bool dontKill, int sideBeforeGraveyard)
	{
	}

	public virtual void OnSwitchSides(int prevSide, int newSide)
	{
	}

	public virtual bool CheckCanSupportAbilitiesPreventAttack(QuasaRelCard check)
	{
		return true;
	}
	
	/// <summary>
	/// Uses this card's owner as the side that loses the card.
	/// </summary>
	public bool CanReturnToOwnersHand(QuasaRelCard card)
	{
		return CanReturnToOwnersHand(card, parent.ownerSide);
	}

	/// <summary>
	/// Two refusals. First, a card with Steadfast that is on the allies board stays where it is.
	/// Second, when the losing side is not the card's original owner, the move is refused if the
	/// original owner's hand is exactly at its maximum size. Example: original owner 0 with a hand
	/// of 10 out of 10 gives false when side 1 loses it, but passes when side 0 does.
	/// </summary>
	public bool CanReturnToOwnersHand(QuasaRelCard card, int sideThatWillLoseACard)
	{
		if (GameModel.CheckHasSteadfast(card) && GameModel.AlliesContains(card))
		{
			return false;
		}
		if (sideThatWillLoseACard != card.originalOwner && GameModel.HandCount(card.originalOwner) == GameModel.MaxHandSize(card.originalOwner))
		{
			return false;
		}
		return true;
	}

	public virtual void OnCardReset(QuasaRelCard card)
	{
	}

	public virtual void OnCardExiled(QuasaRelCard card)
	{

	}

	public virtual void OnKillsInCombat(QuasaRelCard killer, QuasaRelCard killed)
	{

	}

	public virtual int GetMaxAttack(QuasaRelCard card)
	{
		// 999 is the base cap for attack; GetMaxHealth below uses the same value for health.
		return 999;
	}

	public virtual bool CanBeCanceled()
	{
		return true;
	}
	public virtual bool CleanUpWhenNoSecondsLeft()
	{
		return false;
	}
	/// <summary>
	/// True only for a positive count, so -1 ("any number") counts as not targeted here.
	/// </summary>
	public virtual bool IsSummonedAbilityTargeted()
	{
		return (NumberOfTargets() > 0);
	}
	public virtual int GetHealthValueChange(QuasaRelCard card)
	{
		return 0;
	}

	public virtual int GetMaxHealth(QuasaRelCard card)
	{
        return 999;
	}

    public virtual void OnEnterGraveyard(QuasaRelCard card)
    {

    }

	public virtual bool OnCanceled()
	{
		return true;
	}

	public virtual bool ShowDoneInsteadOfCancel()
	{
		return false;
	}

	public virtual int ShowXForTargetButton()
	{
		return 0;
	}

	public virtual bool CheckHasStealth(QuasaRelCard check)
	{
		return false;
	}
	
	public virtual bool CheckHasHaste(QuasaRelCard check)
	{
		return false;
	}

	/// <summary>
	/// True when any card attached to this one is number 119 of the Prophecies set, checked through
	/// IsCardNumber; false when there are no attachments.
	/// </summary>
	public virtual bool IsImmuneToShadowAbilities()
	{
		for (int i =0;i<parent.attachedCards.Count;i++)
		{
			if (parent.attachedCards[i].IsCardNumber(119, CardSet.Prophecies))
			{
				return true;
			}
		}
		return false;
	}

	public virtual bool IsDisabledByItself()
	{
		return false;
	}

	public virtual bool CheckCanReturnToHandFromGraveyard(QuasaRelCard check)
	{
		return true;
	}

	/// <summary>
	/// Lets callers ask a rule hook by enum instead of by method. CheckIsDefender is the only case
	/// that needs a second card, and takes it from GameModel.gameData.attacker. An unmapped value
	/// logs an error and returns false.
	/// </summary>
	public bool CallbackCheck(CallbackCheckEnum method, QuasaRelCard check)
	{
		switch (method)
		{
			case SpecificCard.CallbackCheckEnum.CheckCanBeAblazed: return CheckCanBeAblazed(check);
			case SpecificCard.CallbackCheckEnum.CheckCanGenerateShadowEnergy: return CheckCanGenerateShadowEnergy(check);
			case SpecificCard.CallbackCheckEnum.CheckCanItemBeDestroyed: return CheckCanItemBeDestroyed(check);
			case SpecificCard.CallbackCheckEnum.CheckCanReturnToHandFromGraveyard: return CheckCanReturnToHandFromGraveyard(check);
			case SpecificCard.CallbackCheckEnum.CheckCanSupportAbilitiesPreventAttack: return CheckCanSupportAbilitiesPreventAttack(check);
			case SpecificCard.CallbackCheckEnum.CheckCanUseAbilities: return CheckCanUseAbilities(check);
			case SpecificCard.CallbackCheckEnum.CheckCanUseAmbush: return CheckCanUseAmbush(check);
			case SpecificCard.CallbackCheckEnum.CheckCanUseDefender: return CheckCanUseDefender(check);
			case SpecificCard.CallbackCheckEnum.CheckCanUseHaste: return CheckCanUseHaste(check);
			case SpecificCard.CallbackCheckEnum.CheckCanUseHidden: return CheckCanUseHidden(check);
			case SpecificCard.CallbackCheckEnum.CheckCanUsePassiveAbilities: return CheckCanUsePassiveAbilities(check);
			case SpecificCard.CallbackCheckEnum.CheckCanUseProtector: return CheckCanUseProtector(check);
			case SpecificCard.CallbackCheckEnum.CheckCanUseStealth: return CheckCanUseStealth(check);
			case SpecificCard.CallbackCheckEnum.CheckHasSteadfast: return CheckHasSteadfast(check);
			case SpecificCard.CallbackCheckEnum.CheckImmuneToEnemyAttachments: return CheckImmuneToEnemyAttachments(check);
			case SpecificCard.CallbackCheckEnum.CheckShouldExhaustAfterAttack: return CheckShouldExhaustAfterAttack(check);
			case SpecificCard.CallbackCheckEnum.CheckHasStealth: return CheckHasStealth(check);
			case SpecificCard.CallbackCheckEnum.CheckHasHaste: return CheckHasHaste(check);
			case SpecificCard.CallbackCheckEnum.CheckIsDefender: return CheckIsDefender(check, GameModel.gameData.attacker);
			case SpecificCard.CallbackCheckEnum.CheckIsProtector: return CheckIsProtector(check);
			case SpecificCard.CallbackCheckEnum.CheckHasAmbush: return CheckHasAmbush(check);
			default: Debug.LogError("Error: unknown CallbackCheck: "+method);break;
		}
		return false;
	}
	/// <summary>
	/// Runs the matching event hook and unpacks param by position with casts, so the caller must
	/// build the array in the order each case reads it. For example, OnHealed expects [card,
	/// source, boxed int amount] and OnCardDetached expects [attachedTo, removed, dontKill,
	/// sideBeforeGraveyard]. A short array throws IndexOutOfRangeException, a wrongly typed entry
	/// throws InvalidCastException, and an unknown value is only logged.
	/// </summary>
	public void CallbackOn(CallbackOnEnum method, object[] param)
	{
		switch (method)
		{
			case SpecificCard.CallbackOnEnum.OnAttackBy: OnAttackBy((QuasaRelCard)param[0], (QuasaRelCard)param[1]);break;
			case SpecificCard.CallbackOnEnum.OnAttackDamage: OnAttackDamage((QuasaRelCard)param[0], (QuasaRelCard)param[1]);break;
			case SpecificCard.CallbackOnEnum.OnDestroyed: OnDestroyed((QuasaRelCard)param[0]);break;
			case SpecificCard.CallbackOnEnum.OnCardReset: OnCardReset((QuasaRelCard)param[0]);break;
			case SpecificCard.CallbackOnEnum.OnKillsInCombat: OnKillsInCombat((QuasaRelCard)param[0], (QuasaRelCard)param[1]);break;
			case SpecificCard.CallbackOnEnum.OnUsedShadowEnergy: OnUsedShadowEnergy((QuasaRelCard)param[0]);break;
			case SpecificCard.CallbackOnEnum.OnEnterCombat: OnEnterCombat((QuasaRelCard)param[0], (QuasaRelCard)param[1]);break;
			case SpecificCard.CallbackOnEnum.OnExitCombat: OnExitCombat((QuasaRelCard)param[0], (QuasaRelCard)param[1]);break;
			case SpecificCard.CallbackOnEnum.OnTargeted: OnTargeted((QuasaRelCard)param[0], (QuasaRelCard)param[1]);break;
			case SpecificCard.CallbackOnEnum.OnGainedShadowEnergy: OnGainedShadowEnergy((QuasaRelCard)param[0]);break;
			case SpecificCard.CallbackOnEnum.OnCardCast: OnCardCast((QuasaRelCard)param[0]);break;
			case SpecificCard.CallbackOnEnum.OnCardAbility: OnCardAbility((QuasaRelCard)param[0]);break;
			case SpecificCard.CallbackOnEnum.OnSacrifice: OnSacrifice((QuasaRelCard)param[0]);break;
			case SpecificCard.CallbackOnEnum.OnHealed: OnHealed((QuasaRelCard)param[0], (QuasaRelCard)param[1], (int)param[2]);break;
			case SpecificCard.CallbackOnEnum.OnAllyLeftTheBoard: OnAllyLeftTheBoard((int)param[0]);break;
			case SpecificCard.CallbackOnEnum.OnCardExiled: OnCardExiled((QuasaRelCard)param[0]);break;
			case SpecificCard.CallbackOnEnum.OnTopOfDeckChanged: OnTopOfDeckChanged((int)param[0]);break;
			case SpecificCard.CallbackOnEnum.OnAllyGainedHealthOrAttack: OnAllyGainedHealthOrAttack((QuasaRelCard)param[0]);break;
			case SpecificCard.CallbackOnEnum.OnHandChanged: OnHandChanged((int)param[0]);break;
			case SpecificCard.CallbackOnEnum.OnDiscardFromHand: OnDiscardFromHand((int)param[0], (QuasaRelCard)param[1]);break;
			case SpecificCard.CallbackOnEnum.OnDiscardFromDeck: OnDiscardFromDeck((int)param[0], (QuasaRelCard)param[1]);break;
			case SpecificCard.CallbackOnEnum.OnBeforeCardCast: OnBeforeCardCast((QuasaRelCard)param[0], (bool)param[1]);break;
			case SpecificCard.CallbackOnEnum.OnCardDetached: OnCardDetached((QuasaRelCard)param[0], (QuasaRelCard)param[1], (bool)param[2], (int)param[3]);break;
			case SpecificCard.CallbackOnEnum.OnEnterGraveyard: OnEnterGraveyard((QuasaRelCard)param[0]);break;
			default: Debug.LogError("Error: unknown CallbackOn: "+method);break;
		}
	}
} // SpecificCard
