/*
 * Defines a Shadow Undead ally that, for a cost of 3, marks another ally from either side; a
 * marked card that is destroyed can return under this card's owner with no abilities. OnDestroyed
 * queues the card and OnEnterGraveyard performs the revival, so the queue links the two events.
 * Casting clears all marks, and OnCardReset drops a single card's mark. While passives are usable,
 * this card cannot attack a hero.
 */
using System.Collections.Generic;
using System.Linq;

public class KiruthDevotee : SpecificCard {
	/// <summary>
	/// Holds the cards this Devotee has marked. GetAbilityTargets leaves them out, so the ability
	/// never marks a card twice.
	/// </summary>
	List<QuasaRelCard> alliesWithUndeathMark = new List<QuasaRelCard>();
	
	/// <summary>
	/// Holds marked cards that were destroyed and are waiting for their graveyard entry. Each entry
	/// is removed once that graveyard entry is handled.
	/// </summary>
	List<QuasaRelCard> alliesToRevive = new List<QuasaRelCard>();

    public KiruthDevotee(){
		
    }

    public override void Init() {
        parent.cardName = "Kiruth Devotee";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Undead;
        parent.castCost = 2;
        parent.attack = 1;
        parent.maxHealth = 4;
        parent.attackType = AttackTypeEnum.Ice;
    }

	public override bool CanUseAbility() {
		return GetAbilityTargets().Count > 0;
	}
	
	public override int AbilityCost() {
		return 3;
	}
	
	public override int NumberOfAbilityTargets() {
		return 1;
	}
	public override void StartTargeting() {
		targets.Clear();
		MoveCameraToAll();
	}
	
	public override List<QuasaRelCard> GetAbilityTargets() {
		List<QuasaRelCard> tempTargets = new List<QuasaRelCard>();
		for(int i=0;i<GameModel.AlliesCount();i++){
			QuasaRelCard tempCard = GameModel.GetAlly(i);
			if(tempCard != parent && tempCard.CanBeTargetedBy(parent) && !alliesWithUndeathMark.Contains(tempCard)){
				tempTargets.Add(tempCard);
			}
		}
		for(int i=0;i<GameModel.EnemyAlliesCount();i++){
			QuasaRelCard tempCard = GameModel.GetEnemyAlly(i);
			if(tempCard != parent && tempCard.CanBeTargetedBy(parent) && !alliesWithUndeathMark.Contains(tempCard)){
				tempTargets.Add(tempCard);
			}
		}
		return tempTargets;
	}
	
	public override void OnUseAbility() {
		// Assumes targeting has filled targets with one card.
		alliesWithUndeathMark.Add(targets[0]);
		targets.Clear();
	}
	
    public override void OnCast() {
        GameModel.AddAlly(parent);
		alliesWithUndeathMark.Clear();
    }

    public override void OnCardReset(QuasaRelCard card) {
        if (alliesWithUndeathMark.Contains(card)) {
            alliesWithUndeathMark.Remove(card);
        }
    }
	
    public override void OnDestroyed(QuasaRelCard card) {
		if(!alliesWithUndeathMark.Contains(card)){
			return;
		}
		alliesToRevive.Add(card);
    }
	
	public override void OnEnterGraveyard(QuasaRelCard check) {
		if(alliesToRevive.Contains(check)){
			if(GameModel.GraveyardContains(check)){
				check.RemoveAttachCards(-1);
				// Only a card that can still be cast and was originally an Ally returns. It
				// switches to this card's owner, counts as already summoned and loses its
				// abilities.
				if(check.CanCast() && check.originalCardType == CardTypeEnum.Ally){
					GameModel.RemoveGraveyard(check, true);
					check.ownerSide = parent.ownerSide;
					check.summonedAlready = true;
					check.hasNoAbilities = true;
					GameModel.AddAllyWithoutSummoning(check);
					check.revived = true;
					check.revivedBy = parent;
				}
			}
			alliesToRevive.Remove(check);
		}
    }
	
    public override bool CanBeAttackedBy(QuasaRelCard check, QuasaRelCard attacker) {
		if(!GameModel.CheckCanUsePassiveAbilities(parent)){
			return true;
		}
        if (attacker != parent) {
			return true;
		}
		if (check.cardType == CardTypeEnum.Hero) {
            return false;
        }
		return true;
	
    }

}
