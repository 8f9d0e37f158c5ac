/// <summary>
/// A callback that receives a single on/off flag, named bActivate.
/// </summary>
public delegate void BoolDelegate(bool bActivate);
