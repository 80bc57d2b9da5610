using UnityEngine;
using System.Collections;

public class FillQuestion : MonoBehaviour
{
    /// <summary>
    /// Question currently on screen, rebuilt from the caller's question on every fill; the answer
    /// buttons receive this stored object, not the caller's.
    /// </summary>
    public Question quest;
    public GameObject ContainerQuestionWithPic;
    public GameObject ContainerQuestionWithoutPic;
    public UILabel labelQuest;
    public UILabel labelQuestWithPic;
    public UITexture texturePic;
    /// <summary>
    /// Each element needs an AnswerScript component; button i receives quest.Answers[i], so Answers
    /// must hold at least as many entries as this array.
    /// </summary>
    public GameObject[] answerButton;
    public GameObject BonusButton;
    public UILabel copyrigthLabel;
    public GameObject LabelImageNonDisponible;

    public void FillQuestionButton(Question tempQuest, User UserMan, int id)
    {
        ContainerQuestionWithPic.SetActive(false);
        ContainerQuestionWithoutPic.SetActive(true);

        // The bonus button is reset for each new question before the answers are handed out.
        BonusButton.GetComponent<BonusController>().initButton();

        quest = new Question(tempQuest);

        // For example, id 3 gives "Question 3 :" followed by a line break and the question text.
        labelQuest.text = "Question " + id + " :\n" + quest.Texte;
        copyrigthLabel.text = string.Empty;

        for (int i = 0; i < answerButton.Length; i++)
        {
            answerButton[i].GetComponent<AnswerScript>().FillAnswer(quest.Answers[i], quest);
        }
    }

    public void FillQuestionButtonWithPic(Question tempQuest, User UserMan, int id, Texture pic)
    {
        // A null picture falls back to the text-only layout instead of showing an empty picture
        // frame.
        if (pic == null)
        {
            FillQuestionButton(tempQuest, UserMan, id);
            
        }
        else
        {
            ContainerQuestionWithPic.SetActive(true);
            ContainerQuestionWithoutPic.SetActive(false);
            // The unavailable label is hidden up front; ApllyTexture shows it again only when it
            // is given a null texture.
            LabelImageNonDisponible.SetActive(false);
            BonusButton.GetComponent<BonusController>().initButton();
            
            quest = new Question(tempQuest);

            labelQuestWithPic.text = "Question " + id + " : \n"+ quest.Texte;
            ApllyTexture(pic);

            if (quest.ImageCopyrigth != string.Empty)
            {
                copyrigthLabel.text = "©"+quest.ImageCopyrigth;
            }
            else
            {
                copyrigthLabel.text = string.Empty;
            }

            for (int i = 0; i < answerButton.Length; i++)
            {
                answerButton[i].GetComponent<AnswerScript>().FillAnswer(quest.Answers[i],quest);
            }
        }
    }

    /// <summary>
    /// Fits a texture into the picture slot by scaling: the longer side gets scale 1 and the
    /// shorter side gets the ratio of the two sides, so the image keeps its proportions.
    /// </summary>
    void ApllyTexture(Texture texture)
    {
        if (texture == null)
        {
            texturePic.gameObject.SetActive(false);
            LabelImageNonDisponible.SetActive(true);
        }
        else
        {
            texturePic.gameObject.SetActive(true);
           
            float widthTexture;
            float heightTexture;
            float ratio;
            int widthPic = texture.width;
            int heightPic = texture.height;
            
            
            // Landscape case: an 800x600 image gives ratio 600/800 = 0.75, so the scale is 1 wide
            // by 0.75 high.
            if (widthPic > heightPic)
            {
                ratio = (float)heightPic / (float)widthPic;
                widthTexture = 1;
                heightTexture = ratio;
            }
            else
            {
                // Portrait or square case: 600x800 gives 0.75 wide by 1 high, and a square image
                // gives 1 by 1.
                ratio = (float)widthPic / (float)heightPic;
                widthTexture = ratio;
                heightTexture = 1;
            }

            texturePic.mainTexture = texture;

            // The z scale is set to 0 and the position is reset to the parent's origin, so each
            // picture starts centred.
            texturePic.gameObject.transform.localScale = new Vector3(widthTexture, heightTexture, 0);
            texturePic.gameObject.transform.localPosition = new Vector3(0, 0, 0);
        }
    }

    /// <summary>
    /// Coroutine that must be run through StartCoroutine: it downloads the image at url with WWW,
    /// waits for the download, then applies the same fitting as ApllyTexture.
    /// </summary>
    IEnumerator FillPic(string url)
    {
        WWW www = new WWW(url);
        yield return www;
        // On any download error the picture is hidden and the unavailable label is shown in its
        // place.
        if (www.error == null)
        {
            texturePic.gameObject.SetActive(true);
            int widthPic = www.texture.width;
            int heightPic = www.texture.height;
            float ratio;
            float widthTexture;
            float heightTexture;
            if (widthPic > heightPic)
            {
                ratio = (float)heightPic / (float)widthPic;
                widthTexture = 1;
                heightTexture = ratio;
            }
            else {
                ratio = (float)widthPic / (float)heightPic;
                widthTexture = ratio;
                heightTexture = 1;
            }
            texturePic.mainTexture = www.texture;
            texturePic.gameObject.transform.localScale = new Vector3(widthTexture, heightTexture, 0);
            texturePic.gameObject.transform.localPosition = new Vector3(0,0,0);
        }
        else
        {
            texturePic.gameObject.SetActive(false);
            LabelImageNonDisponible.SetActive(true);
        }
    }
}
