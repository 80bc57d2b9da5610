/*
 * Shows a leaderboard as one pooled RemplirBandClassement row per player under the scroll view, or
 * an error container when the player list is null. isClassementGeneral records which tab is
 * current, ButtonGeneral or ButtonAmis. EnableButtons styles both tab buttons from it after every
 * fill or error.
 */
using UnityEngine;
using System.Collections.Generic;

public class RemplirPanelClassementGeneral : MonoBehaviour {

    public GameObject prefabBandClassement;
    public GameObject containerClassement;
    public GameObject containerClassementError;

    public GameObject ScrollViewPannel;
    public GameObject ButtonGeneral;
    public GameObject ButtonAmis;
    /// <summary>
    /// Set by both RemplirClassement and RemplirErreurClassement before EnableButtons reads it.
    /// </summary>
    private bool isClassementGeneral;
   
	public List<GameObject>  listcomponent;
	
	public void RemplirClassement (Leaderboard leaderboard, bool _isClassementGeneral) {
		
		isClassementGeneral = _isClassementGeneral;
		
		// Only a null list counts as an error; an empty list shows the container with every pooled
		// row hidden.
		if(leaderboard.PlayerList!=null)
		{
	        containerClassement.SetActive(true);		
			containerClassementError.SetActive(false);
			
			EnableButtons();
			
	        if(listcomponent == null)
	        {
	            listcomponent = new List<GameObject>();
	        }

	        // With 3 pooled rows and 5 players, rows 0 to 2 are refilled and Player3 and Player4
	        // are instantiated. With 5 pooled rows and 2 players, rows 0 and 1 are refilled and
	        // rows 2 to 4 are hidden.
	        if(leaderboard.PlayerList.Count > listcomponent.Count)
	        {
	            for(int i = 0; i < leaderboard.PlayerList.Count ; i++)
	            {
	                if(i < listcomponent.Count)
	                {
	                    listcomponent[i].SetActive(true);
	                    listcomponent[i].GetComponent<RemplirBandClassement>().remplirBand(leaderboard.PlayerList[i]);
	                }
	                else
	                {
	                    GameObject go = Instantiate(prefabBandClassement , ScrollViewPannel.transform.position,Quaternion.identity) as GameObject;
	                    go.transform.parent = ScrollViewPannel.transform;
	                    go.transform.localPosition = Vector3.zero;
	                    go.transform.localScale = new Vector3( 1f, 1f , 0f);
	                    go.name = "Player"+i;
	                    go.GetComponent<RemplirBandClassement>().remplirBand(leaderboard.PlayerList[i]);
	                    listcomponent.Add(go);
	                }
	            }
	        }
	        else
	        {
	            for(int i = 0; i < listcomponent.Count ; i++)
	            {
	                if(i < leaderboard.PlayerList.Count)
	                {
	                    listcomponent[i].SetActive(true);
	                    listcomponent[i].GetComponent<RemplirBandClassement>().remplirBand(leaderboard.PlayerList[i]);
	                }
	                else
	                {
	                    listcomponent[i].SetActive(false);
	                }
	            }
	        }

	        // Runs after every row is filled or hidden, so the layout works from the final list.
	        ScrollViewPannel.GetComponent<UIGrid>().Reposition();
			}
			else
			{
				RemplirErreurClassement(isClassementGeneral);
			}
		}
		
	public void RemplirErreurClassement(bool _isClassementGeneral)
	{
		isClassementGeneral = _isClassementGeneral;
		containerClassement.SetActive(false);
		containerClassementError.SetActive(true);
		EnableButtons();
	}
	
    /// <summary>
    /// The current tab's button loses its collider and gets the pressed sprite with white text. The
    /// other tab's button becomes clickable, with its normal sprite and text colour (0, 0.364,
    /// 0.53).
    /// </summary>
    public void EnableButtons()
    {
        if (isClassementGeneral)
        {
            ButtonGeneral.GetComponent<BoxCollider>().enabled = false;
            ButtonGeneral.GetComponentInChildren<UISprite>().spriteName = "btn_general_pressed";
            ButtonGeneral.GetComponentInChildren<UILabel>().color = Color.white;
            ButtonAmis.GetComponent<BoxCollider>().enabled = true;
            ButtonAmis.GetComponentInChildren<UISprite>().spriteName = "btn_amis_standard";
            ButtonAmis.GetComponentInChildren<UILabel>().color = new Color(0.0f, 0.364f, 0.53f);
        }
        else
        {
            ButtonGeneral.GetComponent<BoxCollider>().enabled = true;
            ButtonGeneral.GetComponentInChildren<UISprite>().spriteName = "btn_general_default";
            ButtonGeneral.GetComponentInChildren<UILabel>().color = new Color(0.0f, 0.364f, 0.53f);
            ButtonAmis.GetComponent<BoxCollider>().enabled = false;
            ButtonAmis.GetComponentInChildren<UISprite>().spriteName = "btn_amis_pressed";
            ButtonAmis.GetComponentInChildren<UILabel>().color = Color.white;
        }
    }
}
