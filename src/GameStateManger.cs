/*
 * Holds the current game state, which starts as NONE, is replaced by SetGameSate and is read
 * through GetGameState.
 */
using UnityEngine;
using Dortanor;


/// <summary>
/// 游戏状态管理
/// </summary>
public class GameStateManger : DortanorInstanceEasy<GameStateManger>
{
    private GameStateType gameState = GameStateType.NONE;
    
    public void SetGameSate(GameStateType state) {
        gameState = state;
    }

    public GameStateType GetGameState {
        get {
            return gameState;
        }
    }
}
