using UnityEngine;
using System.Collections;
/// <summary>
/// Remplir les bande de la section de défi du Panel Classment
/// </summary>
public class FillChallengeBand : MonoBehaviour {
	
	public UILabel LabelName1;
	public UILabel LabelName2;
	
	public UILabel LabelScore1;
	public UILabel LabelScore2;
	
	public GameObject ButtonAccept;

	public GameObject PicHandler1;
	public GameObject PicHandler2;
	
	private UserManager userManScript;
	void Start () {
		// Start runs before the first frame, so this reference is only available after that point.
		userManScript = GameObject.FindGameObjectWithTag("UserManager").GetComponent<UserManager>();
	}
	
	/// <summary>
	/// Remplir la bande avec les informations du challenge.
	/// </summary>
	/// <param name="challenge">Challenge.</param>
	/// <param name="idUser">Identifiant du plateforme de l'utilisateur pour déterminer s'il est le challenger ou le challenge.</param>
	public void FillBand(Challenge challenge,string idUser,int userWins){
		
		//Remplir les nom
		if(challenge.isUserChallenger(idUser)){
			LabelName1.text = "Moi";
			LabelName2.text = challenge.FriendsName(idUser);
			
			
			
			// Win counts are shown in the score labels; the user's own count comes from userWins,
			// not from the challenge.
			LabelScore1.text = userWins.ToString();
			LabelScore2.text = challenge.FriendsWins(idUser).ToString();
		}else{
			LabelName1.text = challenge.FriendsName(idUser);
			LabelName2.text = "Moi";
			
			LabelScore1.text = challenge.FriendsWins(idUser).ToString();
			LabelScore2.text = userWins.ToString();
		}
		
		//Pas besoins de fill le gold car il n'y a pas de gold affiché pour les bande contre des amis
		
		//Gere juste le bouton
		
		ButtonAccept.GetComponent<ButtonChallenge>().FillButtonChallenge(challenge);
		
		
		
	}
	
	
	
	
	//Fonction qui sert à appliquer la texture sur le widget UITexture
	private void AppliquerTexture(Texture2D tex, GameObject TextureObject)
	{
		UITexture SpriteTexture = NGUITools.AddWidget<UITexture>(TextureObject);
		
        SpriteTexture.material = new Material(Shader.Find("Unlit/Transparent Colored"));
		
		SpriteTexture.material.mainTexture = tex;
		SpriteTexture.MakePixelPerfect();
		SpriteTexture.transform.localScale = new Vector3(1,1,0);
	}
	
	//Fonction coroutine pour récupérer la texture à partir d'un lien et ensuite l'appliquer sur la sprite 
	IEnumerator YieldTextureAppliquer(string linkPicture, GameObject TextureObject)
	{
		WWW www = new WWW(linkPicture);
        yield return www;

        Texture2D tex = www.texture;
		
		AppliquerTexture(tex,TextureObject);
	}
}
