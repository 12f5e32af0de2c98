using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menu's fortune wheel; the menu turns its button back on when a panel closes.
/// </summary>
public class FortuneWheelManager : MonoBehaviour
{
    public static FortuneWheelManager Inst;
    public Button TurnButton;

    void Awake()
    {
        Inst = this;
    }
}
