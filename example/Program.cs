// Plays the Unity engine's part: makes the scene's objects, wires them and sends them their messages.
// Usage: MINUTES [Coins|Diamonds]
using System;
using UnityEngine;
using UnityEngine.UI;

TimeManager timeManager = new TimeManager();
timeManager.SendMessage("Awake");
timeManager.SendMessage("OnApplicationFocus", true);
new UIManager().SendMessage("Awake");

TaskTime taskTime = new TaskTime();
taskTime.uicurrency = new UICurrencyPopup();
taskTime.items = new UICurrencyShopItem[6];
for (int i = 0; i < 6; i++)
{
    taskTime.items[i] = new UICurrencyShopItem();
    taskTime.items[i].taskText = new Text();
}
if (args.Length > 1)
{
    UIManager.Instance.PushPopup("CurrencyPopup");
    taskTime.uicurrency.currentPopupType = Enum.Parse<UICurrencyPopup.ShopPopupTypes>(args[1]);
}

taskTime.SendMessage("Awake");
// One-second frames: TaskTime counts a minute only past 60 s, so 61 frames a minute.
Time.deltaTime = 1;
for (int frame = 0; frame < int.Parse(args[0]) * 61; frame++)
{
    taskTime.SendMessage("Update");
}

for (int i = 0; i < Common.mTaskData.Count; i++)
{
    Console.WriteLine(Common.mTaskData[i] + "  item: " + taskTime.items[i].taskText.text);
}
Console.WriteLine("reward ready: " + taskTime.uicurrency.hasTaskReward);
