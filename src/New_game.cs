/*
 * Plays legacy Animation clips on button clicks. Each handler plays this object's new_game_out,
 * then either main_menu_in on Main_menu or story_in on Main_Camera; both objects are found by name
 * in Start.
 */
using UnityEngine;
using UnityEngine.UI;
public class New_game : MonoBehaviour {
	public Button btn_back;
	public Button btn_story;
	public Button btn_arena;
	GameObject Main_menu;
	GameObject Main_camera;
	// Use this for initialization
	void Start () {
		btn_back.onClick.AddListener(BtnBack_Click);
		btn_story.onClick.AddListener(BtnStory_Click);
		Main_menu = GameObject.Find ("Main_menu");
		Main_camera = GameObject.Find ("Main_Camera");
	}
	void BtnBack_Click()
	{
		animation.Play("new_game_out");
		Main_menu.animation.Play("main_menu_in");
	}
	void BtnStory_Click()
	{
		animation.Play("new_game_out");
		Main_camera.animation.Play("story_in");
	}
	
}
