using UnityEngine;

public class UICurrencyPopup : MonoBehaviour
{
    public enum ShopPopupTypes
    {
        Coins,
        Diamonds
    }
    public ShopPopupTypes currentPopupType;

    /// <summary>
    /// The shop's "reward ready" mark: a task has reached its target and its reward is not taken.
    /// </summary>
    public bool hasTaskReward;
    public void TaskCheck()
    {
        Debug.Log("TaskCheck");
        hasTaskReward = false;
        for (int i = 0; i < Common.mTaskData.Count; i++)
        {
            if (Common.mTaskData[i].everyDayTime >= Common.mTaskData[i].Accumulativetime && Common.mTaskData[i].isreward == 0)
            {
                hasTaskReward = true;
            }
        }
    }
}
