/// <summary>
/// Void delegate that receives a single CarPart argument.
/// </summary>
public delegate void LoadDelegate(CarPart _cp);
