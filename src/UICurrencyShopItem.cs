/*
 * Shows a task's progress in its Text as current/target, such as "2/10".
 */
using UnityEngine;
using UnityEngine.UI;

public class UICurrencyShopItem : MonoBehaviour
{
    public Text taskText;
    public void SetTaskText(int type, string current, string target)
    {
        taskText.text = current + "/" + target;
    }
}
