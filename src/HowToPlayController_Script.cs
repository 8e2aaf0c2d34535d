/*
 * Wires the start button on the how-to-play screen to load the level scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class HowToPlayController_Script : MonoBehaviour
{

	private Button btn_startGame;

	private void InitializeButtons()
	{
		btn_startGame 			= GameObject.Find("Btn_StartGame").GetComponent<Button>();

		btn_startGame.onClick.RemoveAllListeners();
		btn_startGame.onClick.AddListener(() => { StartGame(); } );
	}

	void Start () 
	{
		InitializeButtons();
	}

	private void StartGame()
	{
		Application.LoadLevel("Level_Scene");	
	}
}
