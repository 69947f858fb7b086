using UnityEngine.UI;

/// <summary>
/// The game's button; it clicks as a Button does.
/// </summary>
public class UButton : Button
{
}
