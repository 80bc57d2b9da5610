/*
 * Holds a question id together with an image link and its texture; the empty constructor sets 0,
 * an empty string and null.
 */
using UnityEngine;

class PictureLinkList{
	public int idQuest;
	public string link;
	public Texture texture;
	public PictureLinkList(int id,string url,Texture tex){
		idQuest = id;
		link = url;
		texture = tex;
	}

	public PictureLinkList(){
		idQuest = 0;
		link = string.Empty;
		texture = null;
	}
}
