/// <summary>
/// Level kinds where value 2 is skipped, so FollowMob equals 4.
/// </summary>
public enum LevelType
{
    TimeBased,
    TargetBased,
    FollowSingleTarget=3,
    FollowMob
}
