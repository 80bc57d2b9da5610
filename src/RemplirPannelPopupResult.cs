/*
 * Fills the challenge result popup, placing the user and the opponent in the winner and loser
 * columns by comparing their scores under the user's platform ID.
 */
using UnityEngine;

/// <summary>
/// Affichage du popup des résultats,mode défi.
/// </summary>
public class RemplirPannelPopupResult : MonoBehaviour {

	public UILabel labelNameWinner;
	public UILabel labelNameLooser;
	
	public UILabel labelScoreWinner;
	public UILabel labelScoreLooser;
	
	public UILabel labelNbrWinsWinner;
	public UILabel labelNbrWinsLooser;
	
	public UILabel labelBet;

	public GameObject spritePicWinner;
	public GameObject spritePicLooser;
	
	public GameObject ButtonCloseResult;

	/// <summary>
	/// Remplir le panel à la fin du défi.
	/// </summary>
	/// <param name="ActualChallenge">Actual challenge.</param>
	/// <param name="userInfo">User info.</param>
		public void RemplirPannel(Challenge ActualChallenge,User userInfo){

			string idUser = string.Empty;
			// The user's ID on the challenge's platform decides which side of the challenge
			// belongs to the user in every lookup below.
			idUser = userInfo.retrievePlatformID(ActualChallenge.Plateform);
		
			

		// A tie puts the user in the winner column, and the bet is shown the same way in both
		// branches.
		if(ActualChallenge.ScoreUser(idUser) >= ActualChallenge.ScoreFriends(idUser)){
			
				labelNameWinner.text = "Moi";
				labelNameLooser.text = ActualChallenge.FriendsName(idUser);
				labelNbrWinsWinner.text  = userInfo._Wins.ToString();
				labelNbrWinsLooser.text = ActualChallenge.FriendsWins(idUser).ToString();
			
				labelScoreWinner.text = ActualChallenge.ScoreUser(idUser).ToString();
				labelScoreLooser.text = ActualChallenge.ScoreFriends(idUser).ToString();
			
				labelBet.text = ActualChallenge.Bid.ToString();
			
				// The button is told whether the user won: true here and false in the other
				// branch.
				ButtonCloseResult.GetComponent<ButtonCloseSeeResult>().initButton(true,ActualChallenge);
			}else{

				labelNameWinner.text = ActualChallenge.FriendsName(idUser);
				labelNameLooser.text = "Moi";
				labelNbrWinsWinner.text = ActualChallenge.FriendsWins(idUser).ToString();
				labelNbrWinsLooser.text = userInfo._Wins.ToString();
			
				labelScoreWinner.text = ActualChallenge.ScoreFriends(idUser).ToString();
				labelScoreLooser.text = ActualChallenge.ScoreUser(idUser).ToString();
			
				labelBet.text = ActualChallenge.Bid.ToString();
			
				ButtonCloseResult.GetComponent<ButtonCloseSeeResult>().initButton(false,ActualChallenge);
			}
	}
}
