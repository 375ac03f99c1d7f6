/*
 * Dialog component that removes itself from UIManager's stack when it is destroyed.
 */
using UnityEngine;

public class UIDialog : MonoBehaviour
{
    public System.Action OnDone;
    public System.Action OnCancel;
    public bool dialogEnabled = true;
    void OnDestroy()
    {
        UIManager.DestroyDialog(this);
    }
}
