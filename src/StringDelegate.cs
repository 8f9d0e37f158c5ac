/// <summary>
/// Callback type taking a single string argument.
/// </summary>
public delegate void StringDelegate(string str);
