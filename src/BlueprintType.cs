/// <summary>
/// Blueprint.bpType values as the exchange and sweep screens name them: 2 a part, 4 a car.
/// </summary>
public enum BlueprintType
{
	CARPART = 2,
	CAR = 4,
	Blueprint_Carpart = CARPART,
	Blueprint_Car = CAR
}
