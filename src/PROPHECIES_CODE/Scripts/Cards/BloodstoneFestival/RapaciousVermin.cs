/*
 * Builds a Ravager ally that can destroy one enemy-owned attachment or enemy item when it is
 * summoned. It only may do so once the enemy has at least three such cards in play. Its sustain
 * cost deals 1 damage to its own hero.
 */
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;

public class RapaciousVermin : SpecificCard
{

	public RapaciousVermin(){
	}

	public override void Init()
	{
		parent.cardName = "Rapacious Vermin";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Ravager;
		parent.attackType = AttackTypeEnum.Claw;
		parent.castCost = 2;
		parent.attack = 1;
		parent.maxHealth = 5;
	}

	/// <summary>
	/// Requires usable passives and at least one candidate from GetTargets.
	/// </summary>
	public bool OnSummonAbilityActive(){
		return GameModel.CheckCanUsePassiveAbilities (parent) && GetTargets ().Count > 0;
	}

	/// <summary>
	/// Counts attachments not owned by this card's side, plus enemy items. For example, 2 such
	/// attachments and 1 enemy item make 3, which gives one target; 2 in total gives none.
	/// </summary>
	public override int NumberOfTargets(){
		if(!OnSummonAbilityActive())
			return 0;
		if (CountAllEnemyAttachments () + GameModel.EnemyItemsCount () >= 3)
			return 1;
		return 0;
	}

	/// <summary>
	/// Walks the attachments of both heroes and of all allies and items on both sides. It counts
	/// each attachment whose owner differs from this card's side, so an enemy aura placed on a
	/// friendly ally is counted too. A null hero is skipped.
	/// </summary>
	int CountAllEnemyAttachments(){
		int ret = 0;
		QuasaRelCard check;
		check = GameModel.GetHero ();
		if (check != null) {
			for(int i=0;i<check.attachedCards.Count;i++){
				if(check.attachedCards[i].ownerSide != parent.ownerSide){
					ret++;
				}
			}
		}
		for (int i = 0; i < GameModel.AlliesCount (); i++) {
			check = GameModel.GetAlly (i);
			for(int j=0;j<check.attachedCards.Count;j++){
				if(check.attachedCards[j].ownerSide != parent.ownerSide){
					ret++;
				}
			}
		}
		for (int i = 0; i < GameModel.ItemsCount (); i++) {
			check = GameModel.GetItem (i);
			for(int j=0;j<check.attachedCards.Count;j++){
				if(check.attachedCards[j].ownerSide != parent.ownerSide){
					ret++;
				}
			}
		}
		check = GameModel.GetEnemyHero ();
		if (check != null) {
			for(int i=0;i<check.attachedCards.Count;i++){
				if(check.attachedCards[i].ownerSide != parent.ownerSide){
					ret++;
				}
			}
		}
		for (int i = 0; i < GameModel.EnemyAlliesCount (); i++) {
			check = GameModel.GetEnemyAlly (i);
			for(int j=0;j<check.attachedCards.Count;j++){
				if(check.attachedCards[j].ownerSide != parent.ownerSide){
					ret++;
				}
			}
		}
		for (int i = 0; i < GameModel.EnemyItemsCount (); i++) {
			check = GameModel.GetEnemyItem (i);
			for(int j=0;j<check.attachedCards.Count;j++){
				if(check.attachedCards[j].ownerSide != parent.ownerSide){
					ret++;
				}
			}
		}
		return ret;
	}

	/// <summary>
	/// Keeps only attachments owned by the other side from the helper's list. Then it adds enemy
	/// items this card may target.
	/// </summary>
	public override List<QuasaRelCard> GetTargets(){
		List<QuasaRelCard> ret = GetTargets_AllAttachments(parent);
		List<QuasaRelCard> ret2 = new List<QuasaRelCard> ();
		for(int i=0;i<ret.Count;i++){
			if(ret[i].ownerSide != parent.ownerSide){
				ret2.Add(ret[i]);
			}
		}
		for (int i = 0; i < GameModel.EnemyItemsCount (); i++) {
			QuasaRelCard check = GameModel.GetEnemyItem (i);
			if (check.CanBeTargetedBy (parent)) {
				ret2.Add (check);
			}
		}
		return ret2;
	}

	public override void OnCast(){
		GameModel.AddAlly (parent);
		// When the threshold was not met no target was chosen, so the card just enters play.
		if(targets.Count>0)
			targets [0].Damage (99);
		// Clearing here keeps a stale target from being hit on a later cast.
		targets.Clear ();
	}

	/// <summary>
	/// Only this card's own upkeep costs damage, and the source is its own hero. It always reports
	/// the cost as paid.
	/// </summary>
	public override bool PaySustainCost(QuasaRelCard card){
		if (card != parent)
			return true;
		GameModel.GetHero (parent).Damage (1, 0, GameModel.GetHero (parent), false, true, AttackTypeEnum.EmptyDeck);
		return true;
	}
}
