/*
 * Lazily created logger that sends an event id and a comma-separated key=value string to a static
 * method of a Java analytics class.
 */
using UnityEngine;

/// <summary>
/// 统计：通过统计SDK的Java类记录事件
/// </summary>
public class FlurryLoggerUtils
{
    private static FlurryLoggerUtils sInstance;

    public static FlurryLoggerUtils GetInstance()
    {
        if (sInstance == null)
        {
            sInstance = new FlurryLoggerUtils();
        }
        return sInstance;
    }

    public void LogEvent(string eventId, string parameters)
    {
        new AndroidJavaClass("com.flurry.android.FlurryAgent").CallStatic("logEvent", eventId, parameters);
    }

    public void Purchased(string type, int count, string price)
    {
        // For example, Purchased("coins", 100, "0.99") sends type=coins,count=100,price=0.99.
        LogEvent("Purchased", "type=" + type + ",count=" + count + ",price=" + price);
    }
}
