/*
 * Defines an attachment ability that goes onto one enemy weapon or armor item. GetTargets filters
 * enemy items, and CanCast and AI_PickBestTarget both rely on that list. OnCast attaches the card
 * to targets[0], which must be set beforehand. On a weapon, the penalty comes through
 * GetAttackValueChange when the weapon recomputes its attack. On armor, defense is changed
 * directly and the "health" number texture is redrawn, and Detatch undoes either change.
 */
using UnityEngine;
using System.Collections.Generic;

public class PoorQualityCard : SpecificCard {
  public PoorQualityCard():base (){
  }

  public override void Init() {
    parent.cardName = "Poor Quality";
    parent.rarity = CardDetail.RarityEnum.Common;
    parent.usableBy = CardDetail.UsableBy.Human;
    parent.cardType = CardDetail.CardTypeEnum.Ability;
    parent.cardSubType = CardDetail.CardSubTypeEnum.Attachment;
    parent.castCost = 3;
  }

  public override int NumberOfTargets() {
    return 1;
  }

  /// <summary>
  /// The list is rebuilt on every call. An enemy item qualifies only if it accepts targeting by
  /// parent, is a Weapon or Armor, and carries no attachment numbered 139 from set SE.
  /// </summary>
  public override List<QuasaRelCard> GetTargets() {
    List<QuasaRelCard> targets = new List<QuasaRelCard> ();

    for (int i = 0; i < GameModel.EnemyItemsCount (); i++) {
      QuasaRelCard card = GameModel.GetEnemyItem (i);
      
      if (card.CanBeTargetedBy(parent)){
        if (card.cardSubType == CardDetail.CardSubTypeEnum.Weapon || card.cardSubType == CardDetail.CardSubTypeEnum.Armor){
          bool valid = true;
          for (int j = 0; j < card.attachedCards.Count; j++){
            if (card.attachedCards[j].cardNumber == 139 && card.attachedCards[j].cardSet == CardDetail.CardSetEnum.SE ){
              valid = false;
            }
          }
          if (valid){
            targets.Add (card);
          }
        }
      }
    }

    return targets;
  }

  public override bool CanCast() {
    return GetTargets ().Count > 0;
  }
    
  /// <summary>
  /// Assumes targets holds at least one entry; only the first entry is used.
  /// </summary>
  public override void OnCast() {
    targets[0].AttachCard (parent);

    parent.attachedTo = targets[0];

    if (targets[0].cardSubType == CardDetail.CardSubTypeEnum.Weapon) {
      targets[0].UpdateAttack ();
    } else {
      targets[0].defense -= 1;
      if (targets[0].gameObject != null) {
        // The displayed value is clamped at 0, so defense 0 lowered to -1 still loads
        // cards/numbers/0.
        int val = targets[0].defense<0?0:targets[0].defense;
        Transform value = targets[0].gameObject.transform.Find("health");

        if (value) {
          value.gameObject.SetActive(true);
          string file = "cards/numbers/" + val;
        
          Texture howManyTexture = Resources.Load(file) as Texture;
          
          value.GetComponent<Renderer>().material.mainTexture = howManyTexture;
        }
      }
    }


  }

  /// <summary>
  /// Returns -1 only for the weapon this card is attached to. Armor and every other card get 0,
  /// because armor's penalty is applied to defense directly.
  /// </summary>
  public override int GetAttackValueChange(QuasaRelCard card) {
    if (card != parent.attachedTo) {
      return 0;
    }

    if (card.cardSubType != CardDetail.CardSubTypeEnum.Weapon) {
      return 0;
    }

    return -1;   
  }

  /// <summary>
  /// Adds 1 durability loss to the attached item, whether it is a weapon or armor.
  /// </summary>
  public override int GetExtraDurabilityLoss(QuasaRelCard card) {
    if (card != parent.attachedTo) {
      return 0;
    }

    return 1;
  }

  public override void Detatch(bool dontKill, bool parentLeftPlay) {
    if (parent.gameObject)
      parent.gameObject.transform.parent = null;

    QuasaRelCard attachedTo = parent.attachedTo;
    // The card is removed from the item's attachment list first, so the list no longer holds this
    // card when the item's attack or defense is restored.
    attachedTo.attachedCards.Remove (parent);
    if (attachedTo.cardSubType == CardDetail.CardSubTypeEnum.Weapon) {
      attachedTo.UpdateAttack ();
    } else if (attachedTo.cardSubType == CardDetail.CardSubTypeEnum.Armor) {
      attachedTo.defense += 1;

      if (attachedTo.gameObject != null) {
        Transform value = attachedTo.gameObject.transform.Find("health");

        if (value) {
          value.gameObject.SetActive(true);
          string file = "cards/numbers/" + attachedTo.defense;
          
          Texture howManyTexture = Resources.Load(file) as Texture;
          
          value.GetComponent<Renderer>().material.mainTexture = howManyTexture;
        }
      }
    }

    // With dontKill set, the card is only unhooked from the item, not destroyed.
    if (!dontKill) {
      parent.DestroyCard();
    }
  }

  /// <summary>
  /// Assumes at least one target exists, as CanCast checks, and picks the first.
  /// </summary>
  public override QuasaRelCard AI_PickBestTarget() {
    return GetTargets()[0]; 
  }


}
