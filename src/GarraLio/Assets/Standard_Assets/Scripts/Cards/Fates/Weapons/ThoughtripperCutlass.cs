/// <summary>
/// Rogue weapon that turns a combat kill by its hero into a hand attack. OnDamage records an enemy
/// ally when the owner's hero deals it lethal damage during combat. OnKillsInCombat then checks
/// that the killed card is the recorded one. If so, the victim's side draws a card, and one card
/// picked by a deterministic index is moved from that hand to the graveyard, which raises the
/// discard event. OnDiscardFromHand takes any card the opponent discards into the owner's hand, but
/// only while the weapon's attack is at least 4 and the owner's hand has room. The record is
/// cleared after use and at turn start and turn end.
/// </summary>
public class ThoughtripperCutlass : SpecificCard {
    QuasaRelCard allyKilledByYourHeroInCombat;
    public ThoughtripperCutlass():base(){
    }

    public override void Init(){
        parent.cardName = "Thoughtripper's Cutlass";
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Rogue;
        
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Weapon;
        parent.castCost = 5;
        parent.attack = 2;
        parent.durability = 4;
    }

    public override bool CanCast(){
        return true;
    }

    public override void OnDamage(QuasaRelCard damagedCard, DamageInfo di){
        if (di.source != GameModel.GetHero(parent.ownerSide)){
            return;
        }
        if (di.damage < damagedCard.curHealth){
            return;
        }
        if (!GameModel.gameData.inCombat){
            return;
        }
        if (damagedCard.cardType != CardTypeEnum.Ally){
            return;
        }
        if (damagedCard.ownerSide == parent.ownerSide){
            return;
        }
        allyKilledByYourHeroInCombat = damagedCard;
    }

    public override void OnDiscardFromHand(int side, QuasaRelCard discardedCard){
        if (side == parent.ownerSide){
            return;
        }
        if (parent.attack >= 4 && GameModel.HandCount(parent.ownerSide) < GameModel.MaxHandSize()){
            discardedCard.ownerSide = parent.ownerSide;
            GameModel.AddHand(discardedCard);
        }
    }

    public override void OnKillsInCombat(QuasaRelCard killer, QuasaRelCard killed){
        if (killer != GameModel.GetHero(parent)){
            return;
        }
        if (killed == allyKilledByYourHeroInCombat){
            GameModel.Draw(killed.ownerSide);
            if (GameModel.HandCount(killed.ownerSide) > 0){
                int curSide = GameModel.CurSide();
                GameModel.SetCurSide(parent.ownerSide);
                int rand = 0;
                if (GameManager.mid != 0){
                    rand = (613+GameManager.mid+GameModel.DeckCount())%GameModel.EnemyHandCount();   
                }else {
                    rand = (613+GameManager.qid+GameModel.DeckCount())%GameModel.EnemyHandCount();
                }
                QuasaRelCard discardedCard = GameModel.GetEnemyHand(rand);
                int discardedSide = discardedCard.ownerSide;
                GameModel.RemoveHand(discardedCard);
                GameModel.AddGraveyard(discardedCard);
                GameModel.SetCurSide(curSide);
                GameModel.OnDiscardFromHand(discardedSide, discardedCard);
            }
            allyKilledByYourHeroInCombat = null;
        }
    }

    public override void OnTurnStart(){
        allyKilledByYourHeroInCombat = null;
    }

    public override void OnTurnEnd(){
        allyKilledByYourHeroInCombat = null;
    }
}
