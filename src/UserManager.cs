/*
 * Holds the player's account (User) and statistics (Profile) and keeps them in local files: the
 * user JSON in bdu.txt and the statistics in a Stats file named after the user id, with category
 * data read from bdq.txt. Gold, tries and jokers change through small methods that end with
 * SaveUserInfo. SaveUserInfo first runs the timed gift of tries, then writes the file, then sends
 * the user to the connection controller when a server or Facebook id is known. setUserInfo builds
 * the user, then after a one-second wait saves the category list and loads or creates the profile.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System;
using SimpleJSON;

public class UserManager : MonoBehaviour {
    string dataInFile;
    string dataUser;
    public User UserMan;
    public Profile profileUser;
    public string lastGivenLife;

    CategoriesController CatController;

    public string urlBase;

    
    public List<ListCat> UserCat= new List<ListCat>();

    /// <summary>
    /// Static, so it is shared by every instance: the first instance stays across scene loads and
    /// any later one destroys itself.
    /// </summary>
    static bool createdGC = false;
    void Awake()
    {
        if (!createdGC)
        {
            DontDestroyOnLoad(gameObject);
            createdGC = true;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {

    }

    /// <summary>
    /// Gives 5 tries when no gift date is stored yet, and again when 1000 seconds or more have
    /// passed since the stored date. The date is saved with DateTime.ToString and read back with
    /// DateTime.Parse, both in the current culture.
    /// </summary>
    public void GiftingProcess()
    {
        lastGivenLife = PlayerPrefs.GetString("lastGivenLifeDate", string.Empty);

        DateTime oldTime;
        if (lastGivenLife == string.Empty)
        {
            // The date is stored before AddTry because AddTry calls SaveUserInfo, which calls this
            // method again; with the new date the nested call finds under 1000 seconds and gives
            // nothing.
            PlayerPrefs.SetString("lastGivenLifeDate", DateTime.Now.ToString());
            AddTry(5, 0);
            lastGivenLife = PlayerPrefs.GetString("lastGivenLifeDate");

            oldTime = DateTime.Parse(DateTime.Now.ToString());
        }else
        {

            oldTime = DateTime.Parse(lastGivenLife);
        }

        TimeSpan difference = DateTime.Now.Subtract(oldTime);

        double spentTime = difference.TotalSeconds;

        // A single grant of 5 tries is made however long the player has been away; the timer then
        // restarts from now.
        if (spentTime >= 1000)
        {
            PlayerPrefs.SetString("lastGivenLifeDate", DateTime.Now.ToString());
            AddTry(5, 0);
        }
    }




    /// <summary>
    /// Builds the user from the server data and the local database text, writes it to bdu.txt
    /// inside a {"data":{"user":...}} wrapper, and starts the delayed category save and profile
    /// load.
    /// </summary>
    public void setUserInfo(JSONNode dataUser)
    {
        UserMan = new User();
        string data = string.Empty;
        data = File.ReadAllText(Application.persistentDataPath + "/bdq.txt");
        UserMan.RetrieveInfo(dataUser, data);

        string dataTemp = string.Empty;

        dataTemp = "{\"data\":{\"user\":" + UserMan.ToJson() + "}}";
        File.WriteAllText(Application.persistentDataPath + "/bdu.txt", dataTemp);

        StartCoroutine(WaitToSaveUserCat());
    }

    /// <summary>
    /// Reads the per-user statistics file when it exists and refreshes the category names in it;
    /// otherwise it creates an empty profile for this user id and writes it.
    /// </summary>
    public void setProfileInfo()
    {
        if (File.Exists(Application.persistentDataPath + "/Stats_" + UserMan.Id + ".txt"))
        {
            string data = string.Empty;
            data = File.ReadAllText(Application.persistentDataPath + "/Stats_" + UserMan.Id + ".txt");
            JSONNode dataJ = JSON.Parse(data);
            profileUser = new Profile(dataJ);
            UpdateProfileCatName();
        }
        else
        {
            profileUser = new Profile();
            profileUser.IdServer = UserMan.Id;
            SaveUserStat();
        }
    }


    /// <summary>
    /// The file name uses profileUser.IdServer, which setProfileInfo sets to the user id for a new
    /// profile.
    /// </summary>
    public void SaveUserStat()
    {
        string dataTemp = string.Empty;

        dataTemp = profileUser.ToJSON();
        File.WriteAllText(Application.persistentDataPath + "/Stats_" + profileUser.IdServer + ".txt", dataTemp);
    }

    /// <summary>
    /// Keeps a running average per category: a stored Score of 800 over 3 games plus a new 1200
    /// gives (800 * 3 + 1200) / 4 = 900. Gold is averaged the same way, and a first game creates an
    /// entry with one game. The mode's overall score then becomes the rounded-up mean of all its
    /// category averages; the list holds at least the entry just written, so that division never
    /// uses zero.
    /// </summary>
    public void saveScoreInfoInProfile(int idCat ,int score, int gold, bool isChallenge)
    {
        int scoreBDD;
        int goldBDD;
        string _nameCat = "";


        // The name is only needed when a new statistics entry is created.
        if (UserMan._ListCategorie.Exists(o => o.Id == idCat))
        {
            _nameCat = UserMan._ListCategorie.Find(o => o.Id == idCat).Name;
        }
        else
        {
            _nameCat = UserMan._ListCategorie_Owned.Find(o => o.Id == idCat).Name;
        }

        if (isChallenge)
        {
            if (profileUser.StatsChallenge.Exists(o => o.IdCat == idCat))
            {
                scoreBDD = profileUser.StatsChallenge.Find(o => o.IdCat == idCat).Score * profileUser.StatsChallenge.Find(o => o.IdCat == idCat).NbrPaties + score;
                goldBDD = profileUser.StatsChallenge.Find(o => o.IdCat == idCat).Gold * profileUser.StatsChallenge.Find(o => o.IdCat == idCat).NbrPaties + gold;

                // The game count is raised before the divisions, so the divisor includes this
                // game.
                profileUser.StatsChallenge.Find(o => o.IdCat == idCat).NbrPaties = profileUser.StatsChallenge.Find(o => o.IdCat == idCat).NbrPaties + 1;
                profileUser.StatsChallenge.Find(o => o.IdCat == idCat).Score = Mathf.CeilToInt((float)scoreBDD / profileUser.StatsChallenge.Find(o => o.IdCat == idCat).NbrPaties);
                profileUser.StatsChallenge.Find(o => o.IdCat == idCat).Gold = Mathf.CeilToInt((float)goldBDD / profileUser.StatsChallenge.Find(o => o.IdCat == idCat).NbrPaties);
            }
            else
            {
                profileUser.StatsChallenge.Add(new Statistique(idCat, _nameCat, 1, score, gold, isChallenge));
            }

            int numberCatWithScore = 0;
            int tempScoreAverage = 0;
            for (int i = 0; i < profileUser.StatsChallenge.Count; i++ )
            {
                tempScoreAverage += profileUser.StatsChallenge[i].Score;
                numberCatWithScore += 1;
            }

            profileUser.ScoreChallenge = Mathf.CeilToInt((float)tempScoreAverage / (float)numberCatWithScore);

            SaveUserStat();
        }
        else
        {
            if (profileUser.StatsSolo.Exists(o => o.IdCat == idCat))
            {
                scoreBDD = profileUser.StatsSolo.Find(o => o.IdCat == idCat).Score * profileUser.StatsSolo.Find(o => o.IdCat == idCat).NbrPaties + score;
                goldBDD = profileUser.StatsSolo.Find(o => o.IdCat == idCat).Gold * profileUser.StatsSolo.Find(o => o.IdCat == idCat).NbrPaties + gold;

                profileUser.StatsSolo.Find(o => o.IdCat == idCat).NbrPaties = profileUser.StatsSolo.Find(o => o.IdCat == idCat).NbrPaties + 1;
                profileUser.StatsSolo.Find(o => o.IdCat == idCat).Score = Mathf.CeilToInt((float)scoreBDD / profileUser.StatsSolo.Find(o => o.IdCat == idCat).NbrPaties);
                profileUser.StatsSolo.Find(o => o.IdCat == idCat).Gold = Mathf.CeilToInt((float)goldBDD / profileUser.StatsSolo.Find(o => o.IdCat == idCat).NbrPaties);
            }
            else
            {
                profileUser.StatsSolo.Add(new Statistique(idCat, _nameCat, 1, score, gold, isChallenge));
            }

            int numberCatWithScore = 0;
            int tempScoreAverage = 0;
            for (int i = 0; i < profileUser.StatsSolo.Count; i++)
            {
                tempScoreAverage += profileUser.StatsSolo[i].Score;
                numberCatWithScore += 1;
            }

            profileUser.ScoreSolo = Mathf.CeilToInt((float)tempScoreAverage / (float)numberCatWithScore);

            SaveUserStat();
        }
    }
    /// <summary>
    /// Averages the solo and challenge scores when both are positive; otherwise it returns their
    /// sum. For example, 900 and 601 give ceil(750.5) = 751.
    /// </summary>
    public int GetGeneralScore()
    {
        if(profileUser.ScoreSolo >0 && profileUser.ScoreChallenge >0)
        {
            return Mathf.CeilToInt((profileUser.ScoreSolo + profileUser.ScoreChallenge)/2f); 
        }
        else
        {
            return (profileUser.ScoreSolo + profileUser.ScoreChallenge);
        }
    }

    /// <summary>
    /// Returns 0 for a category with no statistics in the requested mode.
    /// </summary>
    public int GetCatScore(int id, bool isChallenge)
    {
        if(isChallenge)
        {
            if(profileUser.StatsChallenge.Exists(o=> o.IdCat == id))
            {
                return profileUser.StatsChallenge.Find(o => o.IdCat == id).Score;
            }
            else
            {
                return 0;
            }
        }
        else
        {
            if (profileUser.StatsSolo.Exists(o => o.IdCat == id))
            {
                return profileUser.StatsSolo.Find(o => o.IdCat == id).Score;
            }
            else
            {
                return 0;
            }
        }
    }

    public void AddJoker(int value, int price)
    {
        UserMan._NbrBonus = UserMan._NbrBonus + value;
        UserMan.Gold = UserMan.Gold - price;
        SaveUserInfo();
    }

    public void UseJoker()
    {
        UserMan._NbrBonus = UserMan._NbrBonus - 1;
        SaveUserInfo();
    }

    public void AddTry(int value, int price = 0)
    {
        UserMan.Try = UserMan.Try + value;
        UserMan.Gold = UserMan.Gold - price;
        SaveUserInfo();
    }

    public void UseTry()
    {
        UserMan.Try -= 1;
        SaveUserInfo();
    }
 
    /// <summary>
    /// A won bet returns twice the stake, which PreleverBid took from the gold when the challenge
    /// began; a lost bet changes nothing.
    /// </summary>
    public void AppliqueBid(bool success, int valueBet)
    {
        if(success)
        {
            UserMan.Gold += (valueBet*2);
            SaveUserInfo();
        }
    }

    public void PreleverBid(int valueBet)
    {
        UserMan.Gold -= valueBet;
        SaveUserInfo();
    }

    public void AddGold(int value)
    {
        UserMan.Gold = UserMan.Gold + value;
        SaveUserInfo();
    }

    /// <summary>
    /// Buys a category: it grants 5 tries, pays the price and adds a copy of the category to the
    /// owned list, then rebuilds the not-owned list and saves. The price and the copy are read from
    /// ListCatNotOwned before that list is rebuilt.
    /// </summary>
    public void AddCat(int idCat)
    {
        if (CatController == null)
        {
            CatController = GameObject.FindGameObjectWithTag("CategoriesController").GetComponent<CategoriesController>();
        }

        UserMan.Try = UserMan.Try + 5;
        UserMan.Gold = UserMan.Gold - CatController.ListCatNotOwned.Find(o =>o.Id == idCat).Price;
        UserMan._ListCategorie_Owned.Add(new ListCat(CatController.ListCatNotOwned.Find(o => o.Id == idCat)));

        CatController.RemplirListCategoriesNotOwned(UserMan._ListCategorie_Owned, UserMan._ListCategorie);
        SaveUserInfo();

        //enleve palce de la catégorie et ajouter à owned
        saveUserCat();
    }

    /// <summary>
    /// Only sets the profile fields; nothing is written to the statistics file here.
    /// </summary>
    public void SaveRank(int rankSolo, int rankChallenge, int ScoreSolo, int ScoreChallenge)
    {
        profileUser.RankSolo = rankSolo;
        profileUser.RankChallenge = rankChallenge;
        profileUser.ScoreSolo = ScoreSolo;
        profileUser.ScoreChallenge = ScoreChallenge;
    }

    /// <summary>
    /// After a one-second wait, saves the category list and then loads or creates the profile.
    /// </summary>
    IEnumerator WaitToSaveUserCat()
    {
        yield return new WaitForSeconds(1);
        saveUserCat();
        setProfileInfo();
    }


    /// <summary>
    /// UserCat becomes the free categories followed by copies of the owned ones; the gift check
    /// runs afterwards.
    /// </summary>
    public void saveUserCat()
    {
        UserCat.Clear();
        UserCat = new List<ListCat>(UserMan._ListCategorie);
        for (int i = 0; i < UserMan._ListCategorie_Owned.Count; i += 1)
        {
            UserCat.Add(new ListCat( UserMan._ListCategorie_Owned[i]));
        }
        GiftingProcess();


       

    }

    public void SetUserManagerFBConnect(JSONNode dataUser)
    {
        UserMan._Id_fb = dataUser["id"].Value.ToString();
        UserMan.Name = dataUser["name"].Value.ToString();
        UserMan.Email = dataUser["email"].Value.ToString();
        UserMan.LinkImgProfile = dataUser["picture"]["data"]["url"].Value.ToString();
        SaveUserInfo();
    }

    /// <summary>
    /// GiftingProcess runs first, and it may itself call SaveUserInfo through AddTry, so a nested
    /// save can happen before this one writes. The upload only starts when the user has a server id
    /// other than -1 or a non-empty Facebook id.
    /// </summary>
    public void SaveUserInfo()
    {
        GiftingProcess();
        string data = string.Empty;

        data = "{\"data\":{\"user\":" + UserMan.ToJson() + "}}";
        File.WriteAllText(Application.persistentDataPath + "/bdu.txt", data);


        if (UserMan.Id != -1 || UserMan._Id_fb != string.Empty)
            StartCoroutine(GameObject.FindGameObjectWithTag("ConnectionController").GetComponent<ConnectionController>().CheckConnexionToUpdateUserInfo(UserMan));

    }


    /// <summary>
    /// Posts the user JSON as a form with a type field and a data field to urlBase;
    /// WaitForSendUserInfo waits for the reply.
    /// </summary>
    void SendUserInfo()
    {
        Dictionary<string, string> parameters = new Dictionary<string, string>();

        parameters.Add("type", "DM_UNITY_GET");
        parameters.Add("data", "{\"user\":" + UserMan.ToJson() + "}");


        WWWForm fd = new WWWForm();
        foreach (KeyValuePair<string, string> kv in parameters)
        {
            fd.AddField(kv.Key, kv.Value);
        }

        WWW www = new WWW(urlBase, fd);

        StartCoroutine(WaitForSendUserInfo(www));

    }

    /// <summary>
    /// For each category in the local database, copies its name into the matching solo and
    /// challenge statistics, then saves the file. It does nothing when there is no profile or no
    /// statistics.
    /// </summary>
    public void UpdateProfileCatName()
    {
        if(profileUser != null)
        {
            if(profileUser.StatsChallenge.Count > 0 || profileUser.StatsSolo.Count>0)
            {
                string dataInFile = string.Empty;
                dataInFile = File.ReadAllText(Application.persistentDataPath + "/bdq.txt");

                JSONNode jsonData = JSON.Parse(dataInFile);
                {
                    int sizeParam = jsonData["data"]["categories"].Count;
                    for (int i = 0; i < sizeParam; i += 1)
                    {
                        if (profileUser.StatsChallenge.Exists(o=>o.IdCat == int.Parse(jsonData["data"]["categories"][i]["id"].Value.ToString())))
                        {
                            profileUser.StatsChallenge.Find(o => o.IdCat == int.Parse(jsonData["data"]["categories"][i]["id"].Value.ToString())).NameCat = jsonData["data"]["categories"][i]["name"].Value.ToString();
                        }

                        if (profileUser.StatsSolo.Exists(o => o.IdCat == int.Parse(jsonData["data"]["categories"][i]["id"].Value.ToString())))
                        {
                            profileUser.StatsSolo.Find(o => o.IdCat == int.Parse(jsonData["data"]["categories"][i]["id"].Value.ToString())).NameCat = jsonData["data"]["categories"][i]["name"].Value.ToString();
                        }
                    }
                }

                SaveUserStat();

                

            }
        }
    }
    

    /// <summary>
    /// Waits for the request to finish; only when there is no error is the reply parsed as JSON and
    /// its success flag read.
    /// </summary>
    IEnumerator WaitForSendUserInfo(WWW www)
    {

        yield return www;

        // check for errors
        if (www.error == null)
        {

            JSONNode dataJson = JSON.Parse(www.text);
            if (dataJson["success"].AsBool == true)
            {
            }
        }
     }
    

}
