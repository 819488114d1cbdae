/// <summary>
/// Defines a neutral Homunculus ally that returns to play after being destroyed, unless
/// justSummoned is set or its passives are blocked. OnDestroyed sets a flag and OnEnterGraveyard
/// acts on it, so the two events must arrive in that order. The troll is then pulled from the
/// graveyard, stripped of attachments and added as an ally without a new summon. Its ability can
/// never be used.
/// </summary>
public class EternalTroll : SpecificCard {
    public EternalTroll() {
		
    }
	
    /// <summary>
    /// This field is static, so it is shared by every Eternal Troll. It holds the last troll
    /// revived this way until that troll's OnRevived clears it.
    /// </summary>
    static QuasaRelCard cardToReturnToPlay = null;
	bool returnToPlay;
	
	bool allyWasKilledAtEndOfTurn;

    public override void Init() {
        parent.cardName = "Eternal Troll";
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Neutral;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Homunculus;
        parent.castCost = 3;
        parent.attack = 2;
        parent.maxHealth = 2;
        parent.attackType = AttackTypeEnum.Claw;
    }
	
    public override void OnDamage(QuasaRelCard damagedCard, DamageInfo di) {
        if(damagedCard != parent){
			return;
		}
		if(di.damageType == AttackTypeEnum.EndOfTurn){
			allyWasKilledAtEndOfTurn = true;
		}
	}
	
    public override void OnDestroyed(QuasaRelCard card) {
        if (card != parent) {
            return;
        }
        if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
            return;
        }
        if (parent.justSummoned) {
            return;
        }
        returnToPlay = true;
    }

    public override void OnEnterGraveyard(QuasaRelCard check) {
        if (check != parent) {
            return;
        }
        if (returnToPlay) {
            if (GameModel.GraveyardContains(check)) {
                check.RemoveAttachCards(-1);
                GameModel.RemoveGraveyard(check, true);
                GameModel.AddAllyWithoutSummoning(check);
                check.revived = true;
                check.revivedBy = parent;
				// Passes on whether OnDamage ever saw end-of-turn damage on this troll.
				check.revivedAtEndOfTurnBeforeReadying = allyWasKilledAtEndOfTurn;
                cardToReturnToPlay = check;
                returnToPlay = false;
            } else {
                // The flag is dropped even when the card has already left the graveyard, so a
                // later graveyard entry does not revive it.
                returnToPlay = false;
            }
        }
    }

    public override void OnRevived() {
		if(cardToReturnToPlay != parent){
			return;
		}
        cardToReturnToPlay = null;
    }

    public override bool CanUseAbility() {
        return false;
    }
}
