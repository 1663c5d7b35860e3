/// <summary>
/// Void delegate that reports a Resource together with a float progress.
/// </summary>
public delegate void ProgressHandler(Resource r, float progress);
