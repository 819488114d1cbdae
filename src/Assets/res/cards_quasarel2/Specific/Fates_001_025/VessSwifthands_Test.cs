/*
 * SetUp gives each test a new GameModel with Fates card 6 as hero; TestAbility runs no steps.
 */
using UnityEngine;
using SharpUnit;

public class VessSwifthands_Test : TestCase
{
	QuasaRelCard testCard;

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(6, CardSet.Fates);
		GameModel.SetHero(testCard);
	}
	
	public override void TearDown() {

	}

	[Test]
	public void TestAbility()
	{
	}
}
