/// <summary>
/// Elemental attachment ability costing 2 that is placed on one friendly ally; while attached it
/// reports a health change of 5 for that ally and 0 for any other card. It can be cast only when
/// GetTargets finds an ally, StartTargeting clears earlier targets, and OnCast attaches it to the
/// first target.
/// </summary>
public class LifeInfusion : SpecificCard
{
	public LifeInfusion ()
	{

	}

	public override void Init ()
	{
		
		parent.cardName = "Life Infusion";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;

		parent.castCost = 2;
	}
	
	public override bool CanCast ()
	{
		if (GetTargets().Count > 0)
		{
			return true;
		}
		return false;
	}

	public override int NumberOfTargets ()
	{
		return 1;
	}

	public override System.Collections.Generic.List<QuasaRelCard> GetTargets ()
	{
		return GetTargets_FriendlyAllies_ForAttachment();
	}
	
	public override void StartTargeting ()
	{
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToPlayer();
	}
	
	public override void OnCast ()
	{
		QuasaRelCard target = targets[0];
		parent.attachedTo = targets[0];
		target.AttachCard(parent);
		// Runs after attachedTo and AttachCard have been set, so the health update already sees
		// this card attached.
		target.UpdateHealth();

		DoEffect("sfx/PriestBuff", targets[0], 3.0f);
	}

	
	public override int GetHealthValueChange (QuasaRelCard card)
	{
		if (card != parent.attachedTo)
		{
			return 0;
		}
		return 5;
	}
}
