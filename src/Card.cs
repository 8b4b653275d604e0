using UnityEngine;

/// <summary>
/// A card on the table: its id and the Cardp slot it belongs to.
/// </summary>
public class Card : MonoBehaviour
{
    public int idCard;
    public Cardp cardp;

    public void setPosAtCardp()
    {
        transform.position = cardp.transform.position;
    }
}
