/*
 * Defines a Shadow Ravager ally whose summoning cost falls with the item-zone cards and
 * attachments its side controls, plus a free two-step ability. Targeting first offers friendly
 * allies other than itself, then enemy allies. When used, the first pick takes 1 damage and the
 * second takes 2. The shared targets list decides which step GetAbilityTargets serves, so
 * StartTargeting clears it before a new pick.
 */
using System.Collections.Generic;

public class BrakkongMenaceOfThriss : SpecificCard {
    public BrakkongMenaceOfThriss(){
    }

    public override void Init() {
        parent.cardName = "Brakkong, Menace of Thriss";
        parent.rarity = RarityEnum.Epic;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Ravager;
        parent.castCost = 7;
        parent.attack = 4;
        parent.maxHealth = 7;
        parent.attackType = AttackTypeEnum.Claw;
    }
	
	/// <summary>
	/// Counts cards owned by this card's side that are attached to any hero, ally or item on either
	/// side, so an attachment this side placed on an enemy card still counts. Null heroes are
	/// skipped, and ally and item lists are walked in full.
	/// </summary>
	int CountAllMyAttachments(){
		int totalAttachments = 0;
		QuasaRelCard card = GameModel.GetHero();
		if(card != null){
			for(int i=0;i<card.attachedCards.Count;i++){
				if(card.attachedCards[i].ownerSide == parent.ownerSide){
					totalAttachments++;
				}
			}
		}
		for(int i=0;i<GameModel.AlliesCount();i++){
			card = GameModel.GetAlly(i);
			for(int j=0;j<card.attachedCards.Count;j++){
				if(card.attachedCards[j].ownerSide == parent.ownerSide){
					totalAttachments++;
				}
			}
		}
		
		for(int i=0;i<GameModel.ItemsCount();i++){
			card = GameModel.GetItem(i);
			for(int j=0;j<card.attachedCards.Count;j++){
				if(card.attachedCards[j].ownerSide == parent.ownerSide){
					totalAttachments++;
				}
			}
		}
		
		card = GameModel.GetEnemyHero();
		if(card != null){
			for(int i=0;i<card.attachedCards.Count;i++){
				if(card.attachedCards[i].ownerSide == parent.ownerSide){
					totalAttachments++;
				}
			}
		}
		for(int i=0;i<GameModel.EnemyAlliesCount();i++){
			card = GameModel.GetEnemyAlly(i);
			for(int j=0;j<card.attachedCards.Count;j++){
				if(card.attachedCards[j].ownerSide == parent.ownerSide){
					totalAttachments++;
				}
			}
		}
		
		for(int i=0;i<GameModel.EnemyItemsCount();i++){
			card = GameModel.GetEnemyItem(i);
			for(int j=0;j<card.attachedCards.Count;j++){
				if(card.attachedCards[j].ownerSide == parent.ownerSide){
					totalAttachments++;
				}
			}
		}
		return totalAttachments;
	}
	
    /// <summary>
    /// Only lowers this card's own cost, and only while passives are usable. Because &amp;&amp;
    /// binds tighter than ||, every Item counts but an Ability counts only as Attachment or
    /// Support. For example, two Items, one Support ability and three owned attachments give -(3 +
    /// 3) = -6.
    /// </summary>
    public override int GetSummoningCostIncrease(QuasaRelCard card) {
		if(!GameModel.CheckCanUsePassiveAbilities(parent)){
			return 0;
		}
		if(card != parent){
			return 0;
		}
		int numItems = 0;
		for(int i=0;i<GameModel.ItemsCount();i++){
			QuasaRelCard item = GameModel.GetItem(i);
			if(item.cardType == CardTypeEnum.Item || 
			item.cardType == CardTypeEnum.Ability &&
			(item.cardSubType == CardSubTypeEnum.Attachment || item.cardSubType == CardSubTypeEnum.Support)){
				numItems++;
			}
		}
		return -(numItems + CountAllMyAttachments());		
	}

    public override int NumberOfAbilityTargets() {
        return 2;
    }

	public override int AbilityCost() {
			return 0;
	}
	
	public override void StartTargeting() {
			targets.Clear();
			MoveCameraToPlayer();

	}

    public override bool CanUseAbility() {
        return GetAbilityTargets().Count > 0;
    }

    /// <summary>
    /// The step depends on how many targets are already picked: none yields friendly allies, and
    /// one or more yields enemy allies and moves the camera there. CanUseAbility, called with
    /// targets empty, therefore only checks for a friendly ally.
    /// </summary>
    public override List<QuasaRelCard> GetAbilityTargets() {
        if(targets.Count == 0){
            List<QuasaRelCard> tempTargets = new List<QuasaRelCard>();
            for (int i = 0; i < GameModel.AlliesCount(); i++) {
                QuasaRelCard tempCard = GameModel.GetAlly(i);
                if (tempCard.CanBeTargetedBy(parent) && tempCard != parent) {
                    tempTargets.Add(tempCard);
                }
            }
            return tempTargets;
        }
        MoveCameraToEnemy();
        return GetTargets_EnemyAllies();
    }

    public override bool CanCast() {
        return CanCastOnlyOneAlly();
    }

    public override void OnUseAbility() {
		MoveCameraToAll();
        if (targets.Count > 0) {
            targets[0].Damage(1, 0.5f, parent);
        }
        if (targets.Count > 1) {
            targets[1].Damage(2, 0.5f, parent);
        }
        targets.Clear();
    }
}
