/// <summary>
/// Shared tuning constants, all on 0 to 1 scales, with StaminaReturn given per second.
/// </summary>
public class GlobalHelper
{
    // 击中音效的概率
    public const float JabSound = 0.5f;
    public const float HookSound = 0.8f;
    public const float UppercutSound = 1f;

    // 击中伤害、出拳消耗、每秒恢复的耐力，以及低值线
    public const float PunchDamage = 0.05f;
    public const float PunchStamina = 0.1f;
    public const float StaminaReturn = 0.05f;
    public const float LowMark = 0.3f;
}
