/*
 * Holds one task's progress as seven integers and turns it into a comma-separated line in field
 * order. The task timer saves that line and later splits it back by position into Init.
 */
using UnityEngine;

public class TaskData : System.Object
{

    public TaskData()
    {
    }
    public int id { get; set; }
    public int taskType { get; set; }
    public int getType { get; set; }
    /// <summary>
    /// minute
    /// </summary>
    public int everyDayTime { get; set; }
    public int Accumulativetime { get; set; }
    public int rewardCount { get; set; }
    /// <summary>
    /// 0 is not reward 1 is rewared;
    /// </summary>
    public int isreward { get; set; }

    /// <summary>
    /// Parameters come in the same order ToString writes them, so a saved line split on commas maps
    /// index 0 to id through index 6 to isreward.
    /// </summary>
    public void Init(int id,
                    int tasktype,
                    int getType,
                    int everyDayTime,
                    int Accumulativetime,
                    int rewardCount,
                    int isreward)
    {
        this.id = id;
        this.taskType = tasktype;
        this.getType = getType;
        this.everyDayTime = everyDayTime;
        this.Accumulativetime = Accumulativetime;
        this.rewardCount = rewardCount;
        this.isreward = isreward;
    }
    /// <summary>
    /// For example, id 3 gives a line like "3,1,0,12,30,5,0". No escaping is needed because every
    /// field is an integer.
    /// </summary>
    public override string ToString()
    {
        return id + "," +
                   taskType + "," +
                   getType + "," +
                   everyDayTime + "," +
                   Accumulativetime + "," +
                   rewardCount + "," +
                   isreward;
    }
}
