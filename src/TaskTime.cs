/*
 * Counts play minutes toward daily tasks while the app has focus, keeping the shared
 * Common.mTaskData list and its PlayerPrefs copies in step. Awake loads six task records, each
 * from its saved line or from the Common.baseTaskData defaults, then checks the saved date. Every
 * minute, Update hands off to Taskmin, which adds a minute to each unfinished timed task,
 * refreshes the currency popup and saves. Both paths end in TaskTimeFunction, which clears getType
 * 0 progress when the stored date is not today.
 */
using UnityEngine;
using System;

public class TaskTime : MonoBehaviour
{
    /// <summary>
    /// Seconds of focused time since the last minute tick. Taskmin zeroes it, so any time past 60
    /// seconds in that frame is dropped.
    /// </summary>
    public float tasktime;

    public UICurrencyShopItem[] items;

    public UICurrencyPopup uicurrency;
    public DateTime mtime = new DateTime();
    void Awake()
    {
        TaskDataInit();
    }
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
        if (TimeManager.Instance.appIsFocused)
        {
            tasktime += Time.deltaTime;
            if (tasktime > 60.0f)
            {
                Taskmin();
            }
        }
    }
    void Taskmin()
    {
        Debug.Log("Taskmin");
        tasktime = 0.0f;
        for (int i = 0; i < Common.mTaskData.Count; i++)
        {
            // Only unrewarded taskType 1 tasks below their Accumulativetime target advance. For
            // example, 29 of 30 becomes 30 and stops advancing on the next tick.
            if (Common.mTaskData[i].taskType == 1 && Common.mTaskData[i].everyDayTime < Common.mTaskData[i].Accumulativetime && Common.mTaskData[i].isreward == 0)
            {
                Common.mTaskData[i].everyDayTime += 1;
                
                if (UIManager.Instance.IsPopupInStack("CurrencyPopup") &&
                  uicurrency.currentPopupType == UICurrencyPopup.ShopPopupTypes.Diamonds)
                {
                    // items is indexed by the same i as mTaskData, so the two must line up. The
                    // text shows the minutes with this one added.
                    items[i].SetTaskText(1, Common.mTaskData[i].everyDayTime.ToString(), Common.mTaskData[i].Accumulativetime.ToString());
                }
                
                // Runs for each task that advanced, whether or not the popup is showing.
                uicurrency.TaskCheck();
                // The slot number is the list index, matching the slot TaskDataInit read it from.
                PlayerPrefs.SetString("Crazy Racing：Most Wanted:TaskData" + i.ToString(), Common.mTaskData[i].ToString());
            }
        }
        // The date is checked every minute, so a session running past midnight resets daily tasks
        // at the next tick.
        TaskTimeFunction();
    }
    void TaskDataInit()
    {
        Debug.Log("TaskDataInit");
        // Exactly six slots are loaded, so baseTaskData needs at least six rows of seven numeric
        // strings.
        for (int i = 0; i < 6; i++)
        {
            // When Common.isTest is set, saved lines are ignored and the defaults overwrite them.
            if (PlayerPrefs.HasKey("Crazy Racing：Most Wanted:TaskData" + i.ToString()) && !Common.isTest)
            {
                string str = PlayerPrefs.GetString("Crazy Racing：Most Wanted:TaskData" + i.ToString());

                string[] data = str.Split(',');
                TaskData v = new TaskData();

                // A line with fewer than seven parts, or a part that is not a number, throws here.
                v.Init(int.Parse(data[0]), int.Parse(data[1]), int.Parse(data[2]), int.Parse(data[3]), int.Parse(data[4]), int.Parse(data[5]), int.Parse(data[6]));
                Common.mTaskData.Add(v);
            }
            else
            {
                TaskData v = new TaskData();

                v.Init(int.Parse(Common.baseTaskData[i, 0]), int.Parse(Common.baseTaskData[i, 1]), int.Parse(Common.baseTaskData[i, 2]), int.Parse(Common.baseTaskData[i, 3]), int.Parse(Common.baseTaskData[i, 4]), int.Parse(Common.baseTaskData[i, 5]), int.Parse(Common.baseTaskData[i, 6]));
                Common.mTaskData.Add(v);
                PlayerPrefs.SetString("Crazy Racing：Most Wanted:TaskData" + i.ToString(), v.ToString());
                // Storing today's date with a fresh default record means TaskTimeFunction does not
                // reset it again on the same day.
                mtime = System.DateTime.Now;
                PlayerPrefs.SetString("Crazy Racing：Most Wanted:TaskTimeUpdateTime", mtime.ToString("yyyy-MM-dd"));
            }
        }
        // Runs after loading, so a day change since the last session clears progress before any
        // minute is counted.
        TaskTimeFunction();
    }
    void TaskTimeFunction()
    {
        Debug.Log("TaskTimeFunction");
        mtime = System.DateTime.Now;

        if (PlayerPrefs.HasKey("Crazy Racing：Most Wanted:TaskTimeUpdateTime"))
        {
            string str = PlayerPrefs.GetString("Crazy Racing：Most Wanted:TaskTimeUpdateTime");

            // The whole date is compared, so a save from the 5th is reset on the 5th of a later month.
            if (str != mtime.ToString("yyyy-MM-dd"))
            {
                TaskUpdate(0);
                PlayerPrefs.SetString("Crazy Racing：Most Wanted:TaskTimeUpdateTime", mtime.ToString("yyyy-MM-dd"));
            }

        }
        else
        {
            TaskUpdate(0);
            PlayerPrefs.SetString("Crazy Racing：Most Wanted:TaskTimeUpdateTime", mtime.ToString("yyyy-MM-dd"));
        }
    }
    /// <summary>
    /// Type 0 clears getType 0 tasks and type 1 clears getType 1 tasks. Every record is saved back
    /// either way, and only type 0 is passed here.
    /// </summary>
    void TaskUpdate(int type)
    {
        Debug.Log("TaskUpdate");
        for (int i = 0; i < Common.mTaskData.Count; i++)
        {
            if (Common.mTaskData[i].getType == 0 && type == 0)
            {
                Common.mTaskData[i].everyDayTime = 0;
                Common.mTaskData[i].isreward = 0;
            }
            else if (Common.mTaskData[i].getType == 1 && type == 1)
            {
                Common.mTaskData[i].everyDayTime = 0;
                Common.mTaskData[i].isreward = 0;
            }
            PlayerPrefs.SetString("Crazy Racing：Most Wanted:TaskData" + i.ToString(), Common.mTaskData[i].ToString());
        }
    }
}
