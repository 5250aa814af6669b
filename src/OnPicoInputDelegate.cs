/// <summary>
/// Callback taking a single untyped object.
/// </summary>
public delegate void OnPicoInputDelegate(object data);
