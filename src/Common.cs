using System.Collections.Generic;

public class Common
{
    public static bool isTest = false;

    public static List<TaskData> mTaskData = new List<TaskData>();

    /// <summary>
    /// The six default tasks, in ToString's order: id, taskType, getType, everyDayTime,
    /// Accumulativetime (target in minutes), rewardCount, isreward.
    /// </summary>
    public static string[,] baseTaskData = new string[,]
    {
        { "0", "1", "0", "0", "5", "5", "0" },
        { "1", "1", "0", "0", "10", "10", "0" },
        { "2", "1", "0", "0", "20", "20", "0" },
        { "3", "1", "0", "0", "30", "30", "0" },
        { "4", "1", "0", "0", "60", "50", "0" },
        { "5", "1", "0", "0", "120", "100", "0" },
    };
}
