/*
 * Implements an item that tracks the first friendly Valnotec ally to be destroyed. When that same
 * ally reaches the graveyard, the item turns itself into a readied 4/3 Valnotec ally. OnDestroyed
 * records the ally and OnEnterGraveyard acts on it, so the two hooks must fire in that order for
 * the transformation to happen.
 */
using UnityEngine;

public class DreadclawTotem : SpecificCard {

  /// <summary>
  /// Holds only the first qualifying ally, and later deaths are ignored while it is set.
  /// </summary>
  private QuasaRelCard allyThatDied;
  
	public DreadclawTotem() {
	}

	public override void Init () {
	  parent.cardName = "Dreadclaw Totem";
	  parent.rarity = RarityEnum.Common;
	  parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 3;
	}

	public override bool CanCast () {
		return CanCastOnlyOneItem();
	}

	public override void OnDestroyed(QuasaRelCard card) {
	  // After it has transformed, the card is an ally and stops tracking deaths.
	  if (parent.cardType == CardTypeEnum.Ally) {
		  return;
		}
	  if (card.ownerSide != parent.ownerSide) {
	    return;
	  }
	  if (card.cardType != CardTypeEnum.Ally) {
	    return;
	  }
	  if (card.cardSubType != CardSubTypeEnum.Valnotec) {
	    return;
	  }
	  if (allyThatDied == null) {
	    allyThatDied = card;
	  }
	}
	
	public override void OnEnterGraveyard(QuasaRelCard check) {
	  if (check == allyThatDied) {
	    if (GameModel.ItemsContains(parent)) {
				parent.cardType = CardTypeEnum.Ally;
				parent.cardSubType = CardSubTypeEnum.Valnotec;
				parent.attackType = AttackTypeEnum.Claw;
				GameModel.RemoveItem(parent);
				parent.RemoveAttachCards(-1);
				parent.baseAttack = 4;
				parent.attack = 4;
				parent.maxHealth = 3;
				parent.baseHealth = 3;
				parent.curHealth = 3;
				parent.UpdateHealth();
				// The texture and foil changes only apply when a GameObject exists. The type, zone
				// and stat changes above happen either way.
				if (parent.gameObject != null) {
				  Transform front = parent.cardObjectScript.cardFront;
				  AssetBundleManager.LoadTextureForObjectAsync(front.gameObject, "sf115");

					Transform foil = parent.gameObject.transform.Find("Foil");
					if (foil) {
						foil.gameObject.SetActive(false);
					}

					parent.cardFlag = CardFlag.Normal;
				}
				parent.summonedAlready = true;
				GameModel.AddAllyWithoutSummoning(parent);
				parent.UpdateAttack();
				parent.MakeReadied();
		  } else {
  		  allyThatDied = null;
		  }
		}
	}

	/// <summary>
	/// Reports Ambush for this card whatever its current type, so the transformed ally has it.
	/// </summary>
	public override bool CheckHasAmbush(QuasaRelCard attacker) {
	  if (attacker != parent) {
	    return false;
	  }
	  return true;
	}
}
