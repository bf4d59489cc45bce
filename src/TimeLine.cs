/*
 * Plain data holder for line, day, gift and new-day flags.
 */
using UnityEngine;

public class TimeLine
{
    public int line;
    public int day;
    
    public bool isGotGift;
    public bool isNewDay;

    public int TimeYear,
                TimeMonth,
                TimeDay;
}
