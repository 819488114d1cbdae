public class HellsteedCard : SpecificCard
{
    bool usedAbility = false;

    public HellsteedCard()
    { }
    
    public override void Init()
	{
        parent.cardName = "Hellsteed";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
    
        parent.castCost = 1;
        parent.attack = 0;
        parent.maxHealth = 2;
        parent.attackType = AttackTypeEnum.Claw;
    }
    
    /* Give attack damage bonus for each ally attack.  Ignore the
     * self attacks.
     */
    public override int GetAttackDamageIncrease(QuasaRelCard check, int dmg)
	{
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return 0;
        }

        if (usedAbility) {
            return 0;
        }
        if (check.ownerSide != parent.ownerSide) {
            return 0;
        }
        if (GameModel.CurSide() != parent.ownerSide) {
            return 0;
        }
        if (check == parent) {
            return 0;
        }
        if (check.cardType != CardTypeEnum.Ally) {
            return 0;
        }
        return 1;
    }
    
    /* If the attacker is an ally of the same side, then tracker that this bonus has been used.
     */
    public override void OnAttackDamage(QuasaRelCard attacker, QuasaRelCard target)
    {
        if (usedAbility) {
            return;
        }
        if (attacker.ownerSide != parent.ownerSide) {
            return;
        }
        if (GameModel.CurSide() != parent.ownerSide) {
            return;
        }
        if (attacker == parent) {
            return;
        }
        if (attacker.cardType != CardTypeEnum.Ally) {
            return;
        }
        usedAbility = true;
    }
    /* Clear the attack damage bonus tracking
     */
    public override void OnTurnEnd ()
    {
        usedAbility = false;
    }
}
