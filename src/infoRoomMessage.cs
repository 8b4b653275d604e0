/// <summary>
/// The server's message with the names of the players at the four seats.
/// </summary>
public class infoRoomMessage
{
    public string bot, left, right, top;
}
