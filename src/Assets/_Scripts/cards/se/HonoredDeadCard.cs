/// <summary>
/// A Human ability that can be cast only once at least three allies lie in the graveyard; two
/// allies plus any number of other card types are not enough. On cast, the owner draws two cards,
/// GetHero() gains 2 health, and the card goes to the graveyard.
/// </summary>
public class HonoredDeadCard : SpecificCard {
  public HonoredDeadCard():base (){
  }

  public override void Init() {
    parent.cardName = "Honored Dead";
    parent.rarity = CardDetail.RarityEnum.Rare;
    parent.usableBy = CardDetail.UsableBy.Human;
    parent.cardType = CardDetail.CardTypeEnum.Ability;
    parent.castCost = 4;
  }

  public override bool CanCast() {
    int numAllies = 0;

    for (int i = 0; i < GameModel.GraveyardCount (); i++) {
      if (GameModel.GetGraveyard(i).cardType == CardDetail.CardTypeEnum.Ally) {
        numAllies ++;
      }
    }

    if (numAllies >= 3) {
      return true;
    } else {
      return false;
    }
  }

  public override void OnCast() {
    GameModel.Draw (parent.ownerSide);
    GameModel.Draw (parent.ownerSide);
    GameModel.GetHero().GainHealth (2);
    MoveCastCardToGraveyard ();
  }

}
