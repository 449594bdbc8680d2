using UnityEngine;
using System.Collections.Generic;

public class UIManager : MonoBehaviour
{
    public static UIManager Instance;

    /// <summary>
    /// Names of the open popups, the newest on top.
    /// </summary>
    public Stack<string> popupStack = new Stack<string>();
    void Awake()
    {
        Instance = this;
    }
    public void PushPopup(string name)
    {
        popupStack.Push(name);
    }
    public bool IsPopupInStack(string name)
    {
        return popupStack.Contains(name);
    }
}
