using UnityEngine;

/// <summary>
/// The world map screen. UIManager disables it while a dialog is open.
/// </summary>
public class WorldUI : MonoBehaviour
{
}
