/*
 * Drives the fight scene with scripted command lines and checks how player1's InputBoxerController
 * turns taps, swipes, drags, presses and UI events into strategies and events. It also checks how
 * status events follow stamina and health. Each test starts from the scene that SceneTest builds,
 * calls Run, then reads player1.lastStrategy or the captured console text. The static import lets
 * GetDragDirection and DragDirection be used unqualified.
 */
using UnityEngine;
using Xunit;
using static InputBoxerController;

public class BoxerTests : SceneTest
{
    [Fact]
    public void TouchesThrowJabsUppercutsAndHooks()
    {
        Run("tap 300 900");
        // StartsWith lets any jab variant pass, since only the attack family is checked.
        Assert.StartsWith("attack_jab_", player1.lastStrategy.ToString());
        Run("swipe Right 300 900");
        Assert.StartsWith("attack_uppercut_right", player1.lastStrategy.ToString());
        // The drag vector (30,40) is the same in both cases, so the hook side comes from where the
        // drag sits: x 300 gives a left hook and x 800 a right one.
        Run("drag 30 40 300 900");
        Assert.StartsWith("attack_hook_left", player1.lastStrategy.ToString());
        Run("drag 30 40 800 900");
        Assert.StartsWith("attack_hook_right", player1.lastStrategy.ToString());
    }

    [Fact]
    public void NoPunchOverUiWhilePausedWithoutCanTapForLongTapsOrShortDrags()
    {
        // Seeding idle_normal means any punch taken by the inputs below would replace it, and the
        // final assert proves none did.
        player1.lastStrategy = BoxerUtils.Strategy.idle_normal;
        // Per the test name, these are a tap over UI, a tap held 0.6 s (too long) and a (5,5) drag
        // (too short).
        Run("tap 1000 1840", "tap 300 900 0.6", "drag 5 5 300 900");
        player1.canTap = false;
        Run("tap 300 900");
        player1.canTap = true;
        // A timeScale of zero is the paused case.
        Time.timeScale = 0;
        Run("tap 300 900");
        Assert.Equal(BoxerUtils.Strategy.idle_normal, player1.lastStrategy);
    }

    [Fact]
    public void DragDirectionSectors()
    {
        // Vectors are sorted into sectors by angle. (30,40) lies between right and up, so it gives
        // UpRight, while (5,40) is near vertical and gives Up. (5,5) has a length of about 7,
        // which is too short and gives None.
        Assert.Equal(DragDirection.Right, GetDragDirection(new Vector2(30, 0)));
        Assert.Equal(DragDirection.UpRight, GetDragDirection(new Vector2(30, 40)));
        Assert.Equal(DragDirection.Up, GetDragDirection(new Vector2(5, 40)));
        Assert.Equal(DragDirection.UpLeft, GetDragDirection(new Vector2(-40, 30)));
        Assert.Equal(DragDirection.Left, GetDragDirection(new Vector2(-40, 0)));
        Assert.Equal(DragDirection.DownLeft, GetDragDirection(new Vector2(-40, -30)));
        Assert.Equal(DragDirection.None, GetDragDirection(new Vector2(5, 5)));
    }

    [Fact]
    public void SecondFingerOrLongPressBlocksAndLiftingEndsIt()
    {
        // The first Run text must carry the PlayerBlock event, and lifting the finger returns the
        // boxer to idle_normal.
        Assert.Contains("event PlayerBlock", Run("down 1 500 500"));
        Assert.Equal(BoxerUtils.Strategy.block, player1.lastStrategy);
        Run("up 500 500");
        Assert.Equal(BoxerUtils.Strategy.idle_normal, player1.lastStrategy);
        Run("longpress 500 500");
        Assert.Equal(BoxerUtils.Strategy.block, player1.lastStrategy);
    }

    [Fact]
    public void UiActionsClinchDodgeAndBlock()
    {
        // A clinch must print this exact four-line sequence in order.
        Assert.Contains("clinch\nevent PlayerNormal\nevent TimeNormal\nevent ClinchUnready", Run("event PlayerClinch"));
        string dodge = Run("event PlayerDodgeLeft");
        Assert.Equal(BoxerUtils.Strategy.dodge_left, player1.lastStrategy);
        // Unlike a clinch, a dodge must not emit TimeNormal.
        Assert.DoesNotContain("TimeNormal", dodge);
        // At 0.1 stamina a block request must answer with PlayerBlockBroken.
        player1.boxerInfo.stamina = 0.1f;
        Assert.Contains("event PlayerBlockBroken", Run("event PlayerBlock"));
        Run("event PlayerBlockCancel");
        Assert.Equal(BoxerUtils.Strategy.idle_normal, player1.lastStrategy);
    }

    [Fact]
    public void DodgeWithinASecondOfAnAttackSetsDoNextStrategy()
    {
        player2.DoStrategy(BoxerUtils.Strategy.attack_hook_left);
        player1.doNextStrategy = false;
        // Two seconds is past the one-second window, so doNextStrategy stays false, while 0.5 s
        // falls inside it.
        Run("wait 2", "event PlayerDodge");
        Assert.False(player1.doNextStrategy);
        player2.DoStrategy(BoxerUtils.Strategy.attack_hook_left);
        Run("wait 0.5", "event PlayerDodge");
        Assert.True(player1.doNextStrategy);
    }

    [Fact]
    public void StatusEventsAndClinchReadyOnceUntilUnready()
    {
        player1.boxerInfo.stamina = 0.1f;
        Run("wait 0.1");
        player1.boxerInfo.stamina = 1;
        // Restoring stamina emits StaminaNormal followed directly by ClinchUnready.
        Assert.Contains("event PlayerStaminaNormal\nevent ClinchUnready", Run("wait 0.1"));
        player1.boxerInfo.stamina = 0.1f;
        string low = Run("wait 0.2");
        Assert.Contains("event PlayerStaminaLow\nevent ClinchReady", low);
        // Split giving two parts means ClinchReady occurs exactly once in this output.
        Assert.Equal(2, low.Split("ClinchReady").Length);
        player1.boxerInfo.health = 0.1f;
        Assert.Contains("event PlayerHealthLow", Run("wait 0.1"));
        player1.boxerInfo.health = 1;
        Assert.Contains("event PlayerHealthNormal", Run("wait 0.1"));
    }

    [Fact]
    public void LandedUppercutPlaysItsSoundAndHurtsTheOpponent()
    {
        // The opponent is idle and at full health, so a landed hit shows as a health drop.
        player2.lastStrategy = BoxerUtils.Strategy.idle_normal;
        float health = player2.boxerInfo.health = 1;
        Run("swipe Left 800 900");
        Assert.Contains("sound fx_uppercut", Run("land"));
        Assert.True(player2.boxerInfo.health < health);
    }
}
