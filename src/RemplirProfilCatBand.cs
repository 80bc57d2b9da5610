/*
 * Writes a category name and the numbers partie, score and gold as text into the four labels of
 * one profile row.
 */
using UnityEngine;

public class RemplirProfilCatBand : MonoBehaviour {
	
	public UILabel LanelName;
	public UILabel labelNBRPartie;
	public UILabel labelScore;
	public UILabel labelGold;

	public void RemplirBand(string nomCat, int partie, int score, int gold)
	{
		LanelName.text = nomCat;
		labelNBRPartie.text = partie.ToString();
		labelScore.text = score.ToString();
		labelGold.text = gold.ToString();
	}
	
}
