using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One hand: its Cardp slots, in order.
/// </summary>
public class HandManager : MonoBehaviour
{
    public List<GameObject> handCards;
}
