/*
 * Defines an attachment that strips an enemy ally's attack. Casting attaches it to the chosen
 * enemy and asks that card to recompute its attack, and the recompute pulls a large negative
 * change from this card while it stays attached. The AI aims it at the enemy with the highest
 * attack.
 */
using System.Collections.Generic;

// CripplingBlow - 67
// Common Ability - attachment
// Cast Cost: 2
// Target enemy ally loses all attack. 
public class CripplingBlowCard : SpecificCard {
	public CripplingBlowCard(){}
	
	public override void Init(){
		parent.cardName = "Crippling Blow";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 2;
	}
	public override int NumberOfTargets(){ return 1; }
	public override List<QuasaRelCard> GetTargets(){
		return GetTargets_EnemyAllies_ForAttachment();
	}

	public override void OnCast(){
		HideCard();

		QuasaRelCard target = targets[0];
		parent.attachedTo = target;
		target.AttachCard(parent);
		// Recomputes attack right away so the penalty from GetAttackValueChange takes effect on
		// cast.
		target.UpdateAttack();
	}
	
	public override int GetAttackValueChange(QuasaRelCard card){
		// Only the card actually carrying this attachment is affected, and a card immune to enemy
		// attachments also gets no change.
		if(!card.attachedCards.Contains(parent)){ return 0; }

		if(GameModel.CheckImmuneToEnemyAttachments(card)){ return 0; }
		// The -999 change is how losing all attack is expressed here.
		return -999;
	}
	
	public override QuasaRelCard AI_PickBestTarget(){
		List<QuasaRelCard> targets = GetTargets();
		QuasaRelCard bestTarget = null;
		int bestScore = -999;
		for(int i = 0; i < targets.Count; i++){
			int score = targets[i].attack;
			if(score > bestScore){
				bestTarget = targets[i];
				bestScore = score;
			}
		}
		return bestTarget;
	}
	public override float AI_ActionScore(){
		QuasaRelCard targetCard = AI_PickBestTarget();
		// Worth casting (100) only when the strongest enemy has at least 3 attack; otherwise it
		// scores a neutral 0.
		if(targetCard.attack >= 3){ return 100; }
		
		return 0;
	}	
}
