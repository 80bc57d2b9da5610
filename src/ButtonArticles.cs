/*
 * Stores a link given by initButtonArticle and opens it with Application.OpenURL when clicked.
 */
using UnityEngine;

public class ButtonArticles : MonoBehaviour {
	string linkArticle;

	public ButtonArticles()
	{
	}

	public void initButtonArticle(string link)
	{
		linkArticle = link;
	}
	
	void OnClick()
	{
		Application.OpenURL(linkArticle);
	}
}
