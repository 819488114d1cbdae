/*
 * Defines a hero card whose always-available 5-cost ability sets a flag that stays on until
 * OnTurnStart clears it. While the flag is set, GetAttackValueChange gives +3 to same-side weapons
 * and +2 to same-side allies not immune to shadow abilities. OnUseAbility and OnSummoned call
 * UpdateAttack on a weapon so its attack picks up the bonus, since allies or weapons already in
 * play do not refresh on their own. The test class only builds a fresh GameModel and puts the card
 * in hand.
 */
using SharpUnit;

public class RothemKingOfLayar : SpecificCard {
    bool usedAbility;
    public RothemKingOfLayar():base(){
    }

    public override void Init(){
        parent.cardName = "Rothem, King of Layar";
        parent.rarity = RarityEnum.Hero;
        parent.usableBy = UsableBy.Human | UsableBy.Wizard;
        parent.cardType = CardTypeEnum.Hero;
        parent.cardSubType = CardSubTypeEnum.None;
        parent.maxHealth = 30;
        parent.usesShadowEnergy = true;
    }
    
    public override int AbilityCost(){
        return 5;
    }

    public override bool CanUseAbility(){
        return true;
    }

    public override void OnUseAbility(){
        usedAbility = true;
        QuasaRelCard weapon = GameModel.GetWeapon(parent);
        if (weapon != null){
            weapon.UpdateAttack();
        }
    }

    public override void OnSummoned(QuasaRelCard card){
        if (!usedAbility){
            return;
        }
        if (card.cardSubType != CardSubTypeEnum.Weapon){
            return;
        }
        if (card.ownerSide != parent.ownerSide){
            return;
        }
        card.UpdateAttack();
    }

    public override int GetAttackValueChange(QuasaRelCard card){
        if (!usedAbility){
            return 0;
        }
        // Passes only allies and weapons. The weapon branch comes before the immunity check, so a
        // weapon gets 3 even if it is immune, while an immune ally gets 0.
        if (card.cardType != CardTypeEnum.Ally && card.cardSubType != CardSubTypeEnum.Weapon){
            return 0;
        }
        if (card.ownerSide != parent.ownerSide){
            return 0;
        }
        if (card.cardSubType == CardSubTypeEnum.Weapon){
            return 3;
        }
        if (card.cardScript.IsImmuneToShadowAbilities()){
            return 0;
        }
        return 2;
    }

    public override void OnTurnStart(){
        usedAbility = false;
    }
}

public class RothemKingOfLayar_Test: TestCase{
    QuasaRelCard testCard;
    public RothemKingOfLayar_Test(){

    }
    public override void SetUp(){
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(202, CardSet.Fates);
        GameModel.AddHand(testCard);    
    }
    public override void TearDown(){

    }

    [Test()]
    public void TestAbility(){
    }
}
