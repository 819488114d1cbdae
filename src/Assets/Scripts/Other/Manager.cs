using UnityEngine;

public class Manager : Singleton<Manager> {
	// You can define fields in the singleton class as usual.
	public string myGlobalVar = "whatever";

	// Make sure to make constructors protected.
	// This prevents other classes from instantiating it.
	protected Manager () {}
}
