/// <summary>
/// Three environments numbered from 1, so Environment3 has value 3.
/// </summary>
public enum LevelEnvironment
{
    Environment1=1,
    Environment2,
    Environment3
}
