/// <summary>
/// Callback taking a single string.
/// </summary>
public delegate void OnDelegateString(string str);
