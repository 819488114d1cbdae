/*
 * Tests that IntData converts implicitly to int and keeps a value written from inside a coroutine.
 */
using UnityEngine;
using System.Collections;
using SharpUnit;

public class IntDataTest : TestCase
{
	public IntDataTest()
	{

	}

	[Test]
	public void TestImplicitConversions()
	{
		IntData intData = new IntData();
		intData.value = 6;
		Assert.AreEqual(6, intData.value);
		int testInt = intData;
		Assert.AreEqual(6, testInt);
	}

	[Test]
	public void TestWithCoroutines()
	{
		IntData intData = new IntData();
		CoroutineManager.Start(TestCoroutine(intData));
		CoroutineManager.RunAllUntilComplete();
		Assert.AreEqual(6, intData.value);
	}

	public IEnumerator TestCoroutine(IntData data)
	{
		// Yielding first means the value is written only on a later step, so the assertion relies
		// on the coroutine being run past this point.
		yield return null;
		data.value = 6;
	}
}
