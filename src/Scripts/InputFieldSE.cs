using UnityEngine.UI;

// The game's text input field: a uGUI InputField.
public class InputFieldSE : InputField
{
}
