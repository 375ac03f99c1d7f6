using UnityEngine;

/// <summary>
/// The town screen. UIManager disables it while a dialog is open.
/// </summary>
public class TownUI : MonoBehaviour
{
}
