using System.Collections.Generic;

/// <summary>
/// A stack of game states: the top one is current and gets the updates.
/// </summary>
public class StateManager {
	Stack<IGameState> states = new Stack<IGameState>();

	public void PushState(IGameState state) {
		if (states.Count > 0) {
			states.Peek().OnExit();
		}
		states.Push(state);
		state.OnEnter();
	}

	// Leaves the top state and enters the one below again.
	public void PopState() {
		states.Pop().OnExit();
		if (states.Count > 0) {
			states.Peek().OnEnter();
		}
	}

	// Leaves the current state and starts a new stack with the given one.
	public void SetState(IGameState state) {
		if (states.Count > 0) {
			states.Peek().OnExit();
		}
		states.Clear();
		PushState(state);
	}

	public IGameState GetCurrentState() {
		return states.Peek();
	}
}
