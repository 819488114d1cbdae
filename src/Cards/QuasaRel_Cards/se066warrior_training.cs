/*
 * Defines an attachment ability that makes one friendly ally a protector. It targets a single
 * friendly ally, attaches itself to that ally on cast, and then answers protector checks for it.
 * The AI side picks the sturdiest ally and casts only when the board holds enough allies and that
 * ally is strong enough.
 */
using System.Collections.Generic;

// WarriorTraining - 66
// Common Ability - attachment
// Cast Cost: 2
// Target friendly ally becomes a protector. 
public class WarriorTrainingCard : SpecificCard {
	public WarriorTrainingCard(){}
	
	public override void Init(){
		parent.cardName = "Warrior Training";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 2;
	}
	public override int NumberOfTargets(){ return 1; }
	public override List<QuasaRelCard> GetTargets(){
		return GetTargets_FriendlyAllies_ForAttachment();
	}
	
	public override void StartTargeting(){
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToPlayer();
	}
	
	public override void OnCast(){
		HideCard();

		QuasaRelCard target = targets[0];
		target.AttachCard(parent);
	}
	/// <summary>
	/// Only the card this one is attached to counts as a protector; every other card gets false.
	/// </summary>
	public override bool CheckIsProtector(QuasaRelCard checkCard){
		if(checkCard != parent.attachedTo){ return false; }
		return true;
	}

	public override QuasaRelCard AI_PickBestTarget(){
		List<QuasaRelCard> targets = GetTargets();
		QuasaRelCard bestTarget = null;
		int bestScore = -99;
		for(int i = 0; i < targets.Count; i++){
			// Health counts double, so health 5 and attack 2 scores 12 and beats health 3 and
			// attack 5 at 11; ties keep the earlier ally because the comparison is strict.
			int score = targets[i].curHealth*2 + targets[i].attack;
			if(score > bestScore){
				bestTarget = targets[i];
				bestScore = score;
			}
		}
		return bestTarget;
	}
	public override float AI_ActionScore(){
		if(!CanCast()){ return -100; }
		// Refuses to cast while there are fewer than 3 allies.
		if(GameModel.AlliesCount(null) < 3){ return -100; }
		
		QuasaRelCard targetCard = AI_PickBestTarget();
		// Worth casting only onto an ally with at least 5 health and 2 attack; any weaker best
		// pick gives -100.
		if(targetCard.curHealth >= 5 && targetCard.attack >= 2){ return 100; }
		return -100;
	}
}
