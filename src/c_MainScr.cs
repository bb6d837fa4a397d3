/*
 * Holds the game's shared flags, which other scripts reach through the static instance that each
 * new manager claims on Awake.
 */
using UnityEngine;

public class c_MainScr : MonoBehaviour {
	public static c_MainScr instance { get; private set; }
	/// <summary>
	/// Static, so it outlives the manager.
	/// </summary>
	public static bool endGame;

	public bool GameFinish;
	public bool missCoins;
	public bool coinsStart;
	public bool smoked;
	public bool ob_b_bottons;
	public int resultCoins;

	// A new manager starts a new game.
	void Awake () {
		instance = this;
		endGame = false;
	}
}
