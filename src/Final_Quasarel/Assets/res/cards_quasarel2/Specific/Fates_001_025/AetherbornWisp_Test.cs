/*
 * SetUp adds Fates card 12 to the hand of a new GameModel; TestAbility runs no steps.
 */
using UnityEngine;
using SharpUnit;

public class AetherbornWisp_Test : TestCase
{
	QuasaRelCard testCard;

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(12, CardSet.Fates);
		GameModel.AddHand(testCard);
	}
	
	public override void TearDown() {

	}

	[Test]
	public void TestAbility()
	{
	}
}
