/*
 * Shows the user's profile: solo and challenge scores plus per-category statistics, paged through
 * fixed arrays of RemplirProfilCatBand rows. RemplirPanel copies the profile from UserManager,
 * sorts both stat lists by ascending score and fills the first page; NextPage and PreviousPage
 * then move one page at a time. For each mode, startID is the stat index in the first row and
 * lastID is the index just past the last row shown. The next and previous buttons are toggled from
 * these values.
 */
using UnityEngine;

public class RemplirProfil : MonoBehaviour {

	
	public UILabel SoloScore;
	public UILabel ChallengeScore;
	public RemplirProfilCatBand[] catProfilScriptSolo;
	public RemplirProfilCatBand[] catProfilScriptChallenge;
	Profile profil;
	
	int startIDSolo= 0;
	int lastIDSolo = 0;
	
	int startIDChallenge= 0;
	int lastIDChallenge = 0;
	
	public GameObject buttonNextSolo;
	public GameObject buttonPreviousSolo;
	public GameObject buttonNextChallenge;
	public GameObject buttonPreviousChallenge;
	
	public void RemplirPanel()
	{

		profil = new Profile(GameObject.FindGameObjectWithTag("UserManager").GetComponent<UserManager>().profileUser);
		SoloScore.text= "score \n" + profil.ScoreSolo.ToString();
		ChallengeScore.text= "score \n" + profil.ScoreChallenge.ToString();


		// Ascending order, so the lowest-scoring category comes first.
		profil.StatsSolo.Sort((Statistique a, Statistique b) => a.Score.CompareTo(b.Score));
		
		profil.StatsChallenge.Sort((Statistique a, Statistique b) => a.Score.CompareTo(b.Score));
		
		startIDSolo = 0;
		lastIDSolo = 0;
		
		startIDChallenge = 0;
		lastIDChallenge = 0;
		
		buttonNextSolo.SetActive(true);
		buttonPreviousSolo.SetActive(false);
		
		buttonNextChallenge.SetActive(true);
		buttonPreviousChallenge.SetActive(false);
		
		for(int i=0; i < catProfilScriptSolo.Length; i++)
		{
			if(i< profil.StatsSolo.Count)
			{
				catProfilScriptSolo[i].gameObject.SetActive(true);
				catProfilScriptSolo[i].RemplirBand(profil.StatsSolo[i].NameCat, profil.StatsSolo[i].NbrPaties, profil.StatsSolo[i].Score, profil.StatsSolo[i].Gold);
				// Counts filled rows: with 4 rows and 10 stats, lastIDSolo ends at 4; with 2 stats
				// it ends at 2 and the next button is hidden.
				lastIDSolo++;
			}
			else
			{
				buttonNextSolo.SetActive(false);
				catProfilScriptSolo[i].gameObject.SetActive(false);
			}
				
		}
		
		for(int i=0; i < catProfilScriptChallenge.Length; i++)
		{
			if(i< profil.StatsChallenge.Count)
			{
				catProfilScriptChallenge[i].gameObject.SetActive(true);
				catProfilScriptChallenge[i].RemplirBand(profil.StatsChallenge[i].NameCat, profil.StatsChallenge[i].NbrPaties, profil.StatsChallenge[i].Score, profil.StatsChallenge[i].Gold);
				lastIDChallenge++;
			}
			else
			{
				buttonNextChallenge.SetActive(false);
				catProfilScriptChallenge[i].gameObject.SetActive(false);
			}
				
		}
		
		
	}
	
	public void NextPage(bool isSoloProfile)
	{
		if(isSoloProfile)
		{
			// With 4 rows and 10 stats, starting from stats 0 to 3: startIDSolo becomes 4 and the
			// rows show stats 4 to 7, with lastIDSolo at 8. The next call shows stats 8 and 9 and
			// hides two rows; lastIDSolo reaches 10 and the next button is hidden.
			startIDSolo = lastIDSolo;
			buttonNextSolo.SetActive(true);
			buttonPreviousSolo.SetActive(true);
			for(int i=0; i < catProfilScriptSolo.Length; i++)
			{
				if(i+startIDSolo < profil.StatsSolo.Count)
				{
					catProfilScriptSolo[i].gameObject.SetActive(true);
					catProfilScriptSolo[i].RemplirBand(profil.StatsSolo[i+startIDSolo].NameCat, profil.StatsSolo[i+startIDSolo].NbrPaties, profil.StatsSolo[i+startIDSolo].Score, profil.StatsSolo[i+startIDSolo].Gold);
					lastIDSolo++;
				}
				else
				{
					buttonNextSolo.SetActive(false);
					catProfilScriptSolo[i].gameObject.SetActive(false);
				}
					
				
			}
			if(lastIDSolo == profil.StatsSolo.Count)
			{
				buttonNextSolo.SetActive(false);
			}
		}else
		{
			startIDChallenge = lastIDChallenge;
			buttonNextChallenge.SetActive(true);
			buttonPreviousChallenge.SetActive(true);
			for(int i=0; i < catProfilScriptChallenge.Length; i++)
			{
				if(i+startIDChallenge < profil.StatsChallenge.Count)
				{
					catProfilScriptChallenge[i].gameObject.SetActive(true);
					catProfilScriptChallenge[i].RemplirBand(profil.StatsChallenge[i+startIDChallenge].NameCat, profil.StatsChallenge[i+startIDChallenge].NbrPaties, profil.StatsChallenge[i+startIDChallenge].Score, profil.StatsChallenge[i+startIDChallenge].Gold);
					lastIDChallenge++;
				}
				else
				{
					buttonNextChallenge.SetActive(false);
					catProfilScriptChallenge[i].gameObject.SetActive(false);
				}
					
				
			}
			if(lastIDChallenge == profil.StatsChallenge.Count)
			{
				buttonNextChallenge.SetActive(false);
			}
		}
	
	}
	
	public void PreviousPage(bool isSoloProfile)
	{
		if(isSoloProfile)
		{
			// Steps back one full page. lastIDSolo takes the old start, and the loop fills rows
			// from last to first with startIDSolo-1 downwards. From start 8 with 4 rows, rows 3 to
			// 0 get stats 7 to 4 and startIDSolo ends at 4. Because it reads down to startIDSolo
			// minus the row count, startIDSolo must be at least the row count, as it is when
			// reached through NextPage.
			lastIDSolo = startIDSolo;
			Debug.Log(startIDSolo);
			buttonNextSolo.SetActive(true);
			buttonPreviousSolo.SetActive(true);
			for(int i=catProfilScriptSolo.Length-1; i >= 0 ; i--)
			{
				startIDSolo--;
				catProfilScriptSolo[i].gameObject.SetActive(true);
				catProfilScriptSolo[i].RemplirBand(profil.StatsSolo[startIDSolo].NameCat, profil.StatsSolo[startIDSolo].NbrPaties, profil.StatsSolo[startIDSolo].Score, profil.StatsSolo[startIDSolo].Gold);
			}
			if(startIDSolo <= 0)
			{
				buttonPreviousSolo.SetActive(false);
			}
		}else
		{
			// Same stepping back as the solo branch, applied to the challenge list and its
			// buttons.
			lastIDChallenge = startIDChallenge;
			buttonNextChallenge.SetActive(true);
			buttonPreviousChallenge.SetActive(true);
			for(int i=catProfilScriptChallenge.Length-1; i >= 0; i--)
			{
				startIDChallenge--;
				catProfilScriptChallenge[i].gameObject.SetActive(true);
				catProfilScriptChallenge[i].RemplirBand(profil.StatsChallenge[startIDChallenge].NameCat, profil.StatsChallenge[startIDChallenge].NbrPaties, profil.StatsChallenge[startIDChallenge].Score, profil.StatsChallenge[startIDChallenge].Gold);
			}
			if(startIDChallenge <= 0)
			{
				buttonPreviousChallenge.SetActive(false);
			}
		}
	}
	
}
