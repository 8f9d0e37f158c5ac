/// <summary>
/// Callback type taking a single int argument.
/// </summary>
public delegate void IntDelegate(int i);
