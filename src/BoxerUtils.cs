/// <summary>
/// Lists the fighter actions and classifies them by enum name. BoxerController uses this to charge
/// stamina for attacks and to let blocks stop damage.
/// </summary>
public class BoxerUtils
{
    public enum Strategy
    {
        idle_normal,
        attack_jab_left,
        attack_jab_right,
        attack_hook_left,
        attack_hook_right,
        attack_uppercut_left,
        attack_uppercut_right,
        attack_jab_left_down,
        attack_jab_right_down,
        attack_hook_left_down,
        attack_hook_right_down,
        attack_uppercut_left_down,
        attack_uppercut_right_down,
        block,
        block_broken,
        dodge,
        dodge_left,
        dodge_right,
        clinch,
    }

    public static bool IsAttack(Strategy strategy)
    {
        // Matches all twelve attack_ members by their name prefix.
        return strategy.ToString().StartsWith("attack_");
    }

    public static bool IsBlock(Strategy strategy)
    {
        // block_broken does not count, so a broken block lets damage through.
        return strategy == Strategy.block;
    }

    public static bool IsBlockBroken(Strategy strategy)
    {
        return strategy == Strategy.block_broken;
    }

    public static bool IsDodge(Strategy strategy)
    {
        // The prefix covers dodge, dodge_left and dodge_right.
        return strategy.ToString().StartsWith("dodge");
    }
}
