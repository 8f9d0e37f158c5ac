/// <summary>
/// A callback taking no arguments and returning nothing, such as a cinematic's completion.
/// </summary>
public delegate void EmptyDelegate();
