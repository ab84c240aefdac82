/*
 * Declares error and success callback delegates, the game modes, and IGameState, an IState with
 * DebugRender.
 */
using JALDETO.State;
namespace JALDETO {
	public delegate void ErrorEventHandler(string error);
	
	public enum GameModes {
		None,
		Demo,
		Full,
		Easy,
		Challenging,
		Extreme
	}	
	
	public delegate void SuccessEventHandler();
	internal interface IGameState : IState {
		void DebugRender();
	}
}
