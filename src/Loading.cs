/// <summary>
/// A state that does nothing on entering, exiting or updating.
/// </summary>
public class Loading : IGameState {
	public void Initialize(int index) {
	}

	public void OnEnter() {
	}

	public void OnExit() {
	}

	public void Update() {
	}
}
