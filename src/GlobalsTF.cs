namespace GlobalsTF
{
    /// <summary>
    /// A position on screen, as seen from the local player: an opponent on the left, right or top.
    /// </summary>
    public enum target { none, left, right, top }

    /// <summary>
    /// An absolute seat at the table, as the server names it.
    /// </summary>
    public enum placeInRoom { none, Bot, Left, Right, Top }

    /// <summary>
    /// One level's rules: the wins a round needs, and how long an attacked player stays orange.
    /// </summary>
    public class infoLvl
    {
        public int nbOfWin;
        public float maxInvincibleTime;
    }

    /// <summary>
    /// Game-wide values: the highest card id, each level's rules and the blink speed in seconds.
    /// </summary>
    public static class gVars
    {
        public const int maxCards = 51;
        public static float blinkInterval = 0.25f;
        public static infoLvl[] infoLvls =
        {
            new infoLvl { nbOfWin = 3, maxInvincibleTime = 3 },
            new infoLvl { nbOfWin = 3, maxInvincibleTime = 3 },
            new infoLvl { nbOfWin = 4, maxInvincibleTime = 2.5f },
            new infoLvl { nbOfWin = 4, maxInvincibleTime = 2.5f },
            new infoLvl { nbOfWin = 5, maxInvincibleTime = 2 },
            new infoLvl { nbOfWin = 5, maxInvincibleTime = 2 },
            new infoLvl { nbOfWin = 6, maxInvincibleTime = 1.5f },
            new infoLvl { nbOfWin = 6, maxInvincibleTime = 1.5f }
        };
    }

    /// <summary>
    /// Lookups into gVars.
    /// </summary>
    public static class Utils
    {
        public static infoLvl getInfo(int lvl)
        {
            return gVars.infoLvls[lvl];
        }
    }
}
