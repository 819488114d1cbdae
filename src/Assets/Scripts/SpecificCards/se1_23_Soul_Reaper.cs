/*
 * Removes every Ally card from the graveyard and heals the hero from GameModel.GetHero() by 2 for
 * each one removed. CanCast and AI_ActionScore scan the graveyard for Allies the same way OnCast
 * does, so the AI's heal estimate matches the real heal.
 */
using UnityEngine;

public class SoulReaperCard : SpecificCard
{
    public override void Init ()
    {
        parent.cardName = "Soul Reaper";
        parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Elemental;

        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 3;
    }

    public override bool CanCast ()
    {
        if(GameModel.GetHero().curHealth == GameModel.GetHero().maxHealth)
        {
            return false;
        }

        for(int i = 0; i < GameModel.GraveyardCount(); i++)
        {
            if(GameModel.GetGraveyard(i).cardType == CardTypeEnum.Ally)
            {
                return true;
            }
        }
        
        return false;
    }

    public override void OnCast ()
    {
        MoveToCastPosition();

		int healAmount = 0;
        for(int i = 0; i < GameModel.GraveyardCount(); i++)
        {
			QuasaRelCard card = GameModel.GetGraveyard(i);
			
            if(card.cardType == CardTypeEnum.Ally)
            {
				GameModel.RemoveGraveyard(card, true);
                Object.Destroy(card.gameObject, 2);
                healAmount += 2;
                // Setting i to -1 restarts the scan at index 0 after the increment, since removal
                // shifts later entries down and one would otherwise be skipped.
                i=-1;
            }
        }

		if (GameModel.CurSide() == 0)
		{
			DoEffect("sfx/SoulReaper-Player", null, 5);
	    }
	    else
	    {
			DoEffect("sfx/SoulReaper-Enemy", null, 5);
	    }

		// Healing is passed as negative damage; three Allies give healAmount 6, sent as -6.
		GameModel.GetHero().Damage(-healAmount, 3, GameModel.GetHero());
		MoveCastCardToGraveyard();
    }

    public override float AI_ActionScore ()
    {

        int heal = 0;

        for(int i = 0; i < GameModel.GraveyardCount(); i++)
        {
            if(GameModel.GetGraveyard(i).cardType == CardTypeEnum.Ally)
            {
                heal += 2;
            }
        }

		int missing = GameModel.GetHero().maxHealth - GameModel.GetHero().curHealth;
		// && binds tighter than ||: heal 6 with 8 missing scores 100, heal 6 with 4 missing scores
		// -100, heal 12 always scores 100.
		if (heal >= 4 && heal < missing || heal > 10)
		{
			return 100;
		}
		else
		{
			return -100;
		}
    }
}
