using UnityEngine;

/// <summary>
/// One card slot of a hand, holding its Card.
/// </summary>
public class Cardp : MonoBehaviour
{
    public Card associedCard;
}
