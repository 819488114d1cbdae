/*
 * Each test gets a new shared GameModel.model, assigned first, and a freshly constructed Lands-set
 * QuasaRelCard to exercise.
 */
using UnityEngine;
using SharpUnit;

public class LythKristansRidgeCard_Test : TestCase
{
	private QuasaRelCard testCard;

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(191, CardSet.Lands, 0);
	}
	
	public override void TearDown()
	{
	}

	[Test]
	public void TestAbility()
	{
	}
}
