using UnityEngine;

/// <summary>
/// The main menu screen. UIManager disables it while a dialog is open.
/// </summary>
public class MainMenu : MonoBehaviour
{
}
