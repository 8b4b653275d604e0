using UnityEngine;

/// <summary>
/// Sits on an opponent's panel and hides it.
/// </summary>
public class UIController : MonoBehaviour
{
    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
