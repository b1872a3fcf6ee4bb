/*
 * Fills a popup's title, message and button label, and destroys the popup object when its back
 * button is pressed.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PopUp : MonoBehaviour
{
	public Text title_txt;

	public Text msg_txt;

	public Text btn_txt;

	public void InitPopUp(string title, string msg, string btnText, string backBtnAction)
	{
		title_txt.text = title;
		msg_txt.text = msg;
		btn_txt.text = btnText;
	}

	public void BackBtn()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
