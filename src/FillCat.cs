using UnityEngine;

/// <summary>
/// Action sur les boutons des catégories sur le premier panel.
/// </summary>
public class FillCat : MonoBehaviour {
	public UILabel labelName;
	private ListCat tempCat;
	private GUIController ControllerInterface;
	
	public bool isChallenge;
	private Challenge challenge;
	public int id_cat;
	
	private int nbr_Try;
	/// <summary>
	/// The ListCat and Challenge are copied in fillCat, so later changes to the caller's objects do
	/// not reach this button.
	/// </summary>
	void Start () {
		
	}
	
	/// <summary>
	/// Action lorsqu'on clique sur un des boutons des catégories dans le panel principale.
	/// </summary>
	void OnClick(){
		
		ControllerInterface = GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIController>();
		
		if(isChallenge){
			//Defi
			challenge.Id_Cat = id_cat;
			
			ControllerInterface.ActivateBidScreen(challenge);
		}else{
			//Jeu solo
			if(nbr_Try>0)
				ControllerInterface.ActivateEcranQuestion(id_cat,isChallenge,challenge);
			else
				ControllerInterface.ActivateTryScreen();
		}
	}
	/// <summary>
	/// Remplir le bouton utile.
	/// Solo ou Challenger
	/// </summary>
	/// <param name="_Cat">_ cat.</param>
	/// <param name="_isChallenge">Is challenge.</param>
	/// <param name="nbrTry">Nbr try.</param>
	/// <param name="_challenge">_challenge.</param>
	public void fillCat(ListCat _Cat,bool _isChallenge,int nbrTry,Challenge _challenge = null){
		// _challenge is only copied when _isChallenge is true, so a challenge button must be given
		// a challenge.
		tempCat = new ListCat(_Cat);
		labelName.text = _Cat.Name;
		id_cat = _Cat.Id;
		
		isChallenge = _isChallenge;
		if(_isChallenge){
			challenge = new Challenge(_challenge);
		}
		
		nbr_Try = nbrTry;
	}
	
	
}
