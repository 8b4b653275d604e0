using UnityEngine;

/// <summary>
/// On the object tagged "game": the opponents' hands at each screen position.
/// </summary>
public class AllHandManager : MonoBehaviour
{
    public HandManager leftHand, topHand, rightHand;
}
