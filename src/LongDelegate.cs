/// <summary>
/// Callback type taking a single long argument.
/// </summary>
public delegate void LongDelegate(long l);
