/// <summary>
/// A Shadow support ability that joins the items in play and gives its owner's allies +2 attack. It
/// then destroys itself at turn end. Casting, summoning on the owner's side, control changes and
/// its own removal each call UpdateAttack on the affected allies. GetAttackValueChange answers 2
/// for the owner's allies until the killed flag, reset in OnCast and set in OnKilled, turns the
/// answer to 0.
/// </summary>
public class BloodlustCard : SpecificCard {
  private bool killed;

  public BloodlustCard():base (){
  }

  public override void Init() {
    parent.cardName = "Bloodlust";
    parent.rarity = CardDetail.RarityEnum.Uncommon;
    parent.usableBy = CardDetail.UsableBy.Shadow;
    parent.cardType = CardDetail.CardTypeEnum.Ability;
    parent.cardSubType = CardDetail.CardSubTypeEnum.Support;
    parent.castCost = 3;
  }

  public override bool CanCast() {
    // Casting is refused while any item in play is card 141 of the SE set.
    for (int i = 0; i < GameModel.ItemsCount(); i++) {
      if (GameModel.GetItem(i).cardNumber == 141 && GameModel.GetItem(i).cardSet == CardDetail.CardSetEnum.SE) {
        return false;
      }
    }

    return true;
  }

  public override void OnCast() {
    // Cleared before the recalculation below, so GetAttackValueChange returns 2 rather than 0.
    killed = false;
    GameModel.AddItem (parent);

    for (int i = 0; i < GameModel.AlliesCount (); i++) {
      QuasaRelCard card = GameModel.GetAlly (i);
      card.UpdateAttack ();
    }
  }

  public override void OnSummoned(QuasaRelCard card) {
    if (card.ownerSide == parent.ownerSide) {
      card.UpdateAttack ();
    }
  }

  public override void ChangeControl(QuasaRelCard card) {
    card.UpdateAttack ();
  }

  public override void OnTurnEnd() {
    parent.DestroyCard ();
  }

  public override void OnKilled() {
    killed = true;
    // Allies are listed for the current side, so the side is switched to the owner for the
    // recalculation and restored afterwards. Without the swap, a removal during the other side's
    // turn would refresh the wrong allies.
    int curSide = GameModel.CurSide ();
    GameModel.SetCurSide(parent.ownerSide);

    for (int i = 0; i < GameModel.AlliesCount (); i++) {
      QuasaRelCard card = GameModel.GetAlly (i);
      card.UpdateAttack ();
    }

    GameModel.SetCurSide (curSide);
  }

  public override int GetAttackValueChange(QuasaRelCard card) {
    if (killed) {
      return 0;
    }

    if (card.ownerSide != parent.ownerSide) {
      return 0;
    }

    if (card.cardType != CardDetail.CardTypeEnum.Ally) {
      return 0;
    }

    return 2;
  }

  public override float AI_ActionScore() {
    if (!CanCast()) {
      return -100;
    }

    int availableAttackers = 0;
    
    for (int i = 0; i < GameModel.AlliesCount(); i++) {
      QuasaRelCard card = GameModel.GetAlly (i);
      if (!card.isEffectivelyExhausted() && card.CanAttack()) {
        availableAttackers++;
      }
    }
    
    if (availableAttackers == 0) {
      return -100;
    }
    
    // Each ready attacker is worth 2, divided by 3; for example, 3 attackers score 6 / 3 = 2.
    float val = availableAttackers * 2;

    // cast it
    return val / 3;
  }

}
