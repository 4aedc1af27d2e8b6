/*
 * Holds the shared state of one boxing match: the game state, the player and opponent indexes,
 * both boxer controllers and the boxers filling the aggressor, defender, recover and waiter roles,
 * along with a strategy. Other code reaches it through a static accessor that creates it lazily.
 */
using UnityEngine;
using Jalrinor.GameObjects;
using Jalrinor.Components;
using Jalrinor.Games;

public class BoxingGameInfo : MonoBehaviour, IGameInfo
{
    public GameState gameState = GameState.Null;

    public int playerIndex = 0;
    public int opponentIndex = 0;
    public BoxerController player1BoxerController;
    public BoxerController player2BoxerController;

    [HideInInspector]
    public BoxerController aggressor;
    [HideInInspector]
    public BoxerController defender;
    [HideInInspector]
    public BoxerUtils.Strategy strategy;

    [HideInInspector]
    public BoxerController recover;
    [HideInInspector]
    public BoxerController waiter;

    private static BoxingGameInfo sBoxingGameInfo;
    /// <summary>
    /// The first call finds or creates the GameObject named "_Game" and takes its BoxingGameInfo
    /// component through ComponentHelper.Get. Later calls return the cached reference. Unity's
    /// overloaded null check also treats a destroyed component as null, so the lookup runs again
    /// after the "_Game" object is gone.
    /// </summary>
    public static BoxingGameInfo GetInstance()
    {
        if (sBoxingGameInfo == null)
        {
            GameObject go = GameObjectHelper.FindOrNew("_Game");
            sBoxingGameInfo = ComponentHelper.Get<BoxingGameInfo>(go);
        }
        return sBoxingGameInfo;
    }
}
