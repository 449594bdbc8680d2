/*
 * Keeps the instance set by Awake and the latest focus state reported.
 */
using UnityEngine;

public class TimeManager : MonoBehaviour
{
    public static TimeManager Instance;

    public bool appIsFocused;
    void Awake()
    {
        Instance = this;
    }
    void OnApplicationFocus(bool focus)
    {
        appIsFocused = focus;
    }
}
