/*
 * Heals one damaged friendly card by 3. GetAbilityTargets lists the hero itself and each ally
 * below max health, so with nothing damaged the ability is unusable. The AI scores the action by
 * the hero's own missing health and picks the target by urgency.
 */
using System.Collections.Generic;
using UnityEngine;

public class HealDamagedAbility : SpecificCard {
	public override void Init() {

		parent.cardName = "Zhanna Mist";
		parent.rarity = RarityEnum.Hero;
		parent.usableBy = UsableBy.Shadow|UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Hero;
		parent.usesShadowEnergy = true;
		parent.maxHealth = 26;
	}
	
	public override bool CanUseAbility() {
		return (GetAbilityTargets().Count > 0);
	}
	
	public override int AbilityCost() {
		return 3;
	}
	
	public override int NumberOfAbilityTargets() {
		return 1;
	}
	
	public override void StartTargeting() {
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToPlayer();
	}
	
	public override List<QuasaRelCard> GetAbilityTargets() {
		List<QuasaRelCard> result = new List<QuasaRelCard>();
		
		// The hero is added first, so on an equal AI score it wins over allies.
		if (parent.curHealth < parent.maxHealth) {
			result.Add(parent);
		}
		
		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			QuasaRelCard card = GameModel.GetAlly(i);
			
			if (card.curHealth < card.maxHealth) {
				result.Add(card);
			}
		}
		
		return result;
	}
	
	public override void OnUseAbility() {
		// Immunity is read before the Count guard, so targets must already hold a card at this
		// point.
		if (targets[0].cardScript.IsImmuneToShadowAbilities()) {
			return;
		}
		
		if (targets.Count > 0)
		{
			DoEffect("HealEffect", targets[0], 4);
			targets[0].Damage(-3, 3, parent);
		}
	}
	
	public override float AI_ActionScore() {
		int total = 0;
		
		// Missing health is floored at 3 and counts only the hero's own health. An unhurt hero
		// scores 3*5/3 = 5, and one missing 10 scores 50/3 ≈ 16.7.
		total = Mathf.Max(parent.maxHealth - parent.curHealth, 3) * 5;
		
		float score = (float) total / (float) AbilityCost();
		return score;
	}
	
	public override QuasaRelCard AI_PickBestTarget() {
		List<QuasaRelCard> cards = GetAbilityTargets();
		int best = -99;
		QuasaRelCard bestCard = null;
		
		for (int i = 0; i < cards.Count; i++) {
			int score = 0;
			// The heal is capped at 3. A hero below 15 health scores 100, and any other hero
			// scores 3 per point healed. A non-hero with attack 4 missing 5 health scores 4*3 =
			// 12.
			int curHealAmount = cards[i].maxHealth - cards[i].curHealth;
			if (curHealAmount > 3) { curHealAmount = 3; }
			
			if (cards[i].cardType == CardTypeEnum.Hero) {
				if (cards[i].curHealth < 15) {
					score = 100;
				}
				else {
					score = curHealAmount * 3;
				}
			}
			else {
				score = cards[i].attack * curHealAmount;
			}
			
			if (score > best) {
				best = score;
				bestCard = cards[i];
			}
		}
		
		return bestCard;
	}	
}
