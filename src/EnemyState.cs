/// <summary>
/// Lists the four enemy states: Idel, Running, Firing and Death.
/// </summary>
public enum EnemyState
{
    Idel,
    Running,
    Firing,
    Death
}
