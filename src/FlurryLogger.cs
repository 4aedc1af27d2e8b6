/// <summary>
/// Logs an achievement completion with the install day and the achievement name.
/// </summary>
public class FlurryLogger
{
    public static void Achievement_Complete(int day, string name)
    {
        FlurryLoggerUtils.GetInstance().LogEvent("Achievement_Complete", "day=" + day + ",name=" + name);
    }
}
