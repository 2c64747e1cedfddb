/// <summary>
/// A state that StateManager's push, pop and set calls enter and exit.
/// </summary>
public interface IGameState {
	void Initialize(int index);
	void OnEnter();
	void OnExit();
	void Update();
}
