/*
 * Drives TaskTime through SendMessage as the engine would, over the file-backed PlayerPrefs and
 * the static Common.mTaskData, and checks loading, defaults, date resets, minute counting and the
 * shop texts. Each test seeds records and a date stamp with Save, calls Awake to load them, plays
 * frames with PlayMinute or direct Update calls, then reads the minutes back through Minutes.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TaskTimeTests
{
    /// <summary>
    /// Each task record is kept under this prefix plus its index, 0 to 5.
    /// </summary>
    const string Key = "Crazy Racing：Most Wanted:TaskData";
    /// <summary>
    /// Holds a yyyy-MM-dd date; when it differs from today, Awake resets the daily tasks and writes
    /// today.
    /// </summary>
    const string Stamp = "Crazy Racing：Most Wanted:TaskTimeUpdateTime";
    static string Today = DateTime.Now.ToString("yyyy-MM-dd");

    TimeManager timeManager = new TimeManager();
    TaskTime taskTime = new TaskTime();

    // Starts clean and wires TaskTime as the scene does.
    public TaskTimeTests()
    {
        // PlayerPrefs and mTaskData are static and outlive each test, so both are emptied here;
        // focus is not sent, so frames count nothing until a test sends OnApplicationFocus.
        PlayerPrefs.DeleteAll();
        Common.mTaskData.Clear();
        Common.isTest = false;
        timeManager.SendMessage("Awake");
        new UIManager().SendMessage("Awake");
        taskTime.uicurrency = new UICurrencyPopup();
        taskTime.items = new UICurrencyShopItem[6];
        for (int i = 0; i < 6; i++)
        {
            taskTime.items[i] = new UICurrencyShopItem();
            taskTime.items[i].taskText = new Text();
        }
    }

    static void Save(string stamp, params string[] records)
    {
        PlayerPrefs.SetString(Stamp, stamp);
        for (int i = 0; i < records.Length; i++)
        {
            PlayerPrefs.SetString(Key + i, records[i]);
        }
    }

    /// <summary>
    /// Two 30.5 s frames make 61 s, just past the 60 s that a single 60 s frame does not count, so
    /// this plays one counted minute.
    /// </summary>
    void PlayMinute()
    {
        Time.deltaTime = 30.5f;
        taskTime.SendMessage("Update");
        taskTime.SendMessage("Update");
    }

    /// <summary>
    /// Each task's counted minutes in list order, so a whole state compares in one assert.
    /// </summary>
    static int[] Minutes()
    {
        return Common.mTaskData.ConvertAll(t => t.everyDayTime).ToArray();
    }

    [Fact]
    public void FirstStartWritesDefaultsAndStampsToday()
    {
        // No records are saved, so Awake writes the six defaults and today's stamp.
        taskTime.SendMessage("Awake");

        Assert.Equal(6, Common.mTaskData.Count);
        for (int i = 0; i < 6; i++)
        {
            string row = string.Join(",", Enumerable.Range(0, 7).Select(c => Common.baseTaskData[i, c]));
            Assert.Equal(row, Common.mTaskData[i].ToString());
            Assert.Equal(row, PlayerPrefs.GetString(Key + i));
        }
        Assert.Equal(Today, PlayerPrefs.GetString(Stamp));
    }

    [Fact]
    public void SavedRecordsLoadAndTestModeWritesDefaultsOverThem()
    {
        // The stamp is today, so nothing resets and the records load as saved: minutes 3, 4, 1, 2,
        // 0, 9.
        Save(Today, "0,1,0,3,5,5,1", "1,1,1,4,10,10,0", "2,0,0,1,20,20,0", "3,1,0,2,30,30,0", "4,1,0,0,60,50,0", "5,1,0,9,120,100,0");
        taskTime.SendMessage("Awake");
        Assert.Equal("0,1,0,3,5,5,1", Common.mTaskData[0].ToString());
        Assert.Equal(new[] { 3, 4, 1, 2, 0, 9 }, Minutes());

        // Test mode overwrites the loaded records with defaults and saves them; the flag is
        // cleared right after.
        Common.isTest = true;
        Common.mTaskData.Clear();
        taskTime.SendMessage("Awake");
        Common.isTest = false;
        Assert.Equal(new[] { 0, 0, 0, 0, 0, 0 }, Minutes());
        Assert.Equal("0,1,0,0,5,5,0", PlayerPrefs.GetString(Key + 0));
    }

    [Fact]
    public void AnotherDateResetsOnlyDailyTasksEvenOnTheSameDayOfTheMonth()
    {
        // AddMonths(-1) mostly keeps the day number, so only the month of the stamp differs.
        Save(DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd"),
            "0,1,0,3,5,5,1", "1,1,1,4,10,10,1", "2,1,0,5,20,20,0", "3,1,1,2,30,30,0", "4,1,0,0,60,50,0", "5,1,0,9,120,100,0");
        taskTime.SendMessage("Awake");

        // Tasks with getType 0 drop to 0 minutes and lose their reward mark; tasks 1 and 3, with
        // getType 1, keep theirs.
        Assert.Equal(new[] { 0, 4, 0, 2, 0, 0 }, Minutes());
        Assert.Equal("0,1,0,0,5,5,0", PlayerPrefs.GetString(Key + 0));
        Assert.Equal("1,1,1,4,10,10,1", PlayerPrefs.GetString(Key + 1));
        Assert.Equal(Today, PlayerPrefs.GetString(Stamp));
    }

    [Fact]
    public void FocusedMinuteMovesOnlyUnfinishedTimeTasks()
    {
        // Task 1 has taskType 0, and tasks 2 and 3 are already rewarded, so none of them may
        // count.
        Save(Today, "0,1,0,0,5,5,0", "1,0,0,0,5,5,0", "2,1,0,5,5,5,1", "3,1,0,2,5,5,1", "4,1,0,3,5,5,0", "5,1,1,0,10,5,0");
        taskTime.SendMessage("Awake");

        // Focus has not been sent yet, so this minute changes nothing.
        PlayMinute();
        Assert.Equal(new[] { 0, 0, 5, 2, 3, 0 }, Minutes());

        timeManager.SendMessage("OnApplicationFocus", true);
        // 60 s alone counts no minute; the next 0.5 s passes 60 and counts one.
        Time.deltaTime = 60f;
        taskTime.SendMessage("Update");
        Assert.Equal(0, Common.mTaskData[0].everyDayTime);
        Time.deltaTime = 0.5f;
        taskTime.SendMessage("Update");
        Assert.Equal(new[] { 1, 0, 5, 2, 4, 1 }, Minutes());
        // Task 4 sits at 4 of 5, so no reward is ready yet.
        Assert.False(taskTime.uicurrency.hasTaskReward);

        // This minute brings task 4 to 5 of 5 while still unrewarded, so the reward mark turns on
        // and its record is saved.
        PlayMinute();
        Assert.Equal(new[] { 2, 0, 5, 2, 5, 2 }, Minutes());
        Assert.True(taskTime.uicurrency.hasTaskReward);
        Assert.Equal("4,1,0,5,5,5,0", PlayerPrefs.GetString(Key + 4));
    }

    [Fact]
    public void DiamondsShopShowsTheMinutesNowAndCoinsShopDoesNot()
    {
        Save(Today, "0,1,0,3,5,5,0", "1,1,0,0,10,10,0", "2,1,0,0,20,20,0", "3,1,0,0,30,30,0", "4,1,0,0,60,50,0", "5,1,0,0,120,100,0");
        taskTime.SendMessage("Awake");
        timeManager.SendMessage("OnApplicationFocus", true);
        UIManager.Instance.PushPopup("CurrencyPopup");

        // Under Coins the minute still counts but the item texts stay null.
        taskTime.uicurrency.currentPopupType = UICurrencyPopup.ShopPopupTypes.Coins;
        PlayMinute();
        Assert.Null(taskTime.items[0].taskText.text);

        // Task 0 went 3 to 4 under Coins and 4 to 5 here, hence "5/5"; task 1 went 0 to 2 of 10.
        taskTime.uicurrency.currentPopupType = UICurrencyPopup.ShopPopupTypes.Diamonds;
        PlayMinute();
        Assert.Equal("5/5", taskTime.items[0].taskText.text);
        Assert.Equal("2/10", taskTime.items[1].taskText.text);
    }
}
