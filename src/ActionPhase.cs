using UnityEngine;

/// <summary>
/// Play of a level: it is lost when its time is used up and won when no boxes are left.
/// </summary>
public class ActionPhase : IGameState {
	public void Initialize(int index) {
	}

	public void OnEnter() {
	}

	public void OnExit() {
	}

	public void Update() {
		GameManager game = GameManager.Instance;
		if (game.GetCurrentTime() <= 0f) {
			game.stateManager.PushState(game.gameStates.defeat);
		} else if (game.GetCurrentLevel() <= 0) {
			game.IncrementLevel();
			game.stateManager.PushState(game.gameStates.victory);
		}
	}
}
