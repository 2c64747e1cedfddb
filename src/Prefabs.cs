/*
 * Window and pop-up roots, kept out of the scene and copied when shown.
 */
using UnityEngine;

[System.Serializable]
public class Prefabs {
	public GameObject windowMainMenu;
	public GameObject windowPreClose;
	public GameObject windowVictory;
	public GameObject windowEndGame;
	public GameObject popUpRateMe;
	public GameObject windowFailure;
}
