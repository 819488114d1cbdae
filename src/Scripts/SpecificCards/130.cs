/// <summary>
/// Elemental ability costing 5 that moves the whole graveyard into the deck and then shuffles the
/// deck. It can be cast only with a nonempty graveyard, and the AI values it only once five or more
/// cards are there.
/// </summary>
public class EternalRenewal : SpecificCard
{
	public EternalRenewal ()
	{
		
	}
	
	public override void Init ()
	{
		
		parent.cardName = "Eternal Renewal";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Ability;
		
		parent.castCost = 5;
	}
	
	public override bool CanCast ()
	{
		if (GameModel.GraveyardCount () > 0)
		{
			return true;
		}
		return false;
	}
	
	public override void OnCast ()
	{
		MoveToCastPosition();
		
		// Cards move only if the graveyard's first card can be targeted by this card's hero; the
		// shuffle below happens either way.
		if (GameModel.GraveyardCount() > 0 && GameModel.GetGraveyard(0).CanBeTargetedBy (GameModel.GetHero(parent))) {
			while (GameModel.GraveyardCount() > 0) {
				var card = GameModel.GetGraveyard(0);
				GameModel.RemoveGraveyard(card);
				GameModel.AddDeck(card);
			}
		}
		
		// Seed is the sum of both deck sizes and both heroes' health, e.g. 20 + 18 + 25 + 30 gives
		// 93.
		var shuffleSeed = GameModel.DeckCount ()
			+ GameModel.EnemyDeckCount ()
				+ GameModel.GetHero ().curHealth
					+ GameModel.GetEnemyHero ().curHealth;
		
		GameModel.ShuffleDeck (shuffleSeed);
		
		if (parent.gameObject != null) {
			UnityEngine.MonoBehaviour.Destroy (parent.gameObject);
		}
	}
	
	public override float AI_ActionScore ()
	{
		if (GameModel.GraveyardCount () < 5)
		{
			return -100;
		}
		
		return GameModel.GraveyardCount ()*4;
	}
}
