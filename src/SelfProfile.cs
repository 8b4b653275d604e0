using GlobalsTF;

/// <summary>
/// The local player: level and own seat at the table.
/// </summary>
public static class SelfProfile
{
    public static int lvl;
    public static placeInRoom SelfPlace;
}
