/// <summary>
/// Handler of a game event (UGameEventDispatcher).
/// </summary>
public delegate void OnEvent(object sender, UGameEvent evt);
