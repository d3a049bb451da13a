/// <summary>
/// Two item kinds: HealthKit is 0 and Airstrike is 1.
/// </summary>
public enum ItemType
{
    HealthKit,
    Airstrike
}
