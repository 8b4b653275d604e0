// Stand-in for the game's server, which is no part of this project: it keeps the requests it
// receives, in the order they came, and answers none.
using System.Collections.Generic;

public static class GameServer
{
    public static readonly List<string> requests = new List<string>();

    public static void Send(string request)
    {
        requests.Add(request);
    }
}
