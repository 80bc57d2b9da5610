/*
 * Describes one shop item and its purchase packs: a record id, the item id, a name and a list of
 * PackItemConfig. It is read from a SimpleJSON node whose item_data object holds the keys pack_1,
 * pack_2 and so on. ToJSON writes that shape back with LitJson, the same layout
 * Configuration.ToJSON writes for each item.
 */
using UnityEngine;
using System;
using SimpleJSON;
using System.Collections.Generic;
using System.Text;
using LitJson;

public class ItemConfig : MonoBehaviour {
	private int id;
	private int idItem;
	private string nameItem;
	private List<PackItemConfig> listPack;
	
	
	//CONSTRUCTOR
	public ItemConfig () {
		this.id = -1;
		this.idItem = -1;
		this.nameItem =string.Empty ;
		this.listPack= new List<PackItemConfig>();
		
	}
	
	/// <summary>
	/// The copy gets its own pack list, so adding or removing packs does not affect the source.
	/// </summary>
	public ItemConfig (ItemConfig temp) {
		this.id = temp.id;
		this.idItem = temp.idItem;
		this.nameItem = temp.nameItem;
		this.listPack =new List<PackItemConfig>(temp.listPack);
		
	}
	
	public ItemConfig (int _id, int _idItem, string _name, List<PackItemConfig> _listPack) {
		this.id = _id;
		this.idItem = _idItem;
		this.nameItem =_name ;
		this.listPack= new List<PackItemConfig>(_listPack);
		
	}
	
	public ItemConfig (JSONNode infoJson) {
		
		this.nameItem = infoJson["item_name"].Value.ToString();
		this.id = infoJson["id"].AsInt;
		this.idItem = infoJson["item_id"].AsInt;
		this.listPack= new List<PackItemConfig>();
		// Loops over the number of children in item_data but looks up packs by name, pack_1 to
		// pack_N. This relies on the keys being numbered consecutively from 1, whatever their
		// order in the JSON.
		for(int j =0;j<(infoJson["item_data"].Count);j++)
		{
			PackItemConfig itemTemp =new PackItemConfig(infoJson["item_data"]["pack_"+(j+1).ToString()]);
			this.listPack.Add(itemTemp);
		}

	}
	
	public int Id
	{
		get{return this.id;}
		set{this.id = value;}
	}
	
	public int IdItem
	{
		get{return this.idItem;}
		set{this.idItem = value;}
	}
	public string NameItem
	{
		get{return this.nameItem;}
		set{this.nameItem = value;}
	}
	
	public List<PackItemConfig> ListPack
	{
		get{return this.listPack;}
		set{this.listPack = value;}
	}
	/// <summary>
	/// Parses the node the same way as the JSON constructor, but fills and returns a new ItemConfig
	/// and leaves this one unchanged.
	/// </summary>
	public ItemConfig ItemConfigRetrieve(JSONNode infoJson) {
		ItemConfig temp = new ItemConfig ();
		temp.nameItem = infoJson["item_name"].Value.ToString();
		temp.id = infoJson["id"].AsInt;
		temp.idItem = infoJson["item_id"].AsInt;
		temp.listPack= new List<PackItemConfig>();
		for(int j =0;j<(infoJson["item_data"].Count);j++)
		{
			PackItemConfig itemTemp =new PackItemConfig(infoJson["item_data"]["pack_"+(j+1).ToString()]);
			temp.listPack.Add(itemTemp);
		}

		return temp;
	}
	
	public string ToJSON()
	{
		StringBuilder sb = new StringBuilder ();
		JsonWriter writer = new JsonWriter(sb);
		writer.WriteObjectStart();
		writer.WritePropertyName("id");
		writer.Write(id);
		writer.WritePropertyName("item_id");
		writer.Write(idItem);
		writer.WritePropertyName("item_name");
		writer.Write(nameItem);
		writer.WritePropertyName("item_data");
		writer.WriteObjectStart();
		for (int j =0; j<this.listPack.Count; j++) {
			// Packs are keyed by their 1-based list position, matching the names the parsers look
			// up.
			writer.WritePropertyName("pack_"+(j+1).ToString());
			writer.WriteObjectStart();
			writer.WritePropertyName("name");
			writer.Write(listPack[j].Name);
			writer.WritePropertyName("value");
			writer.Write(listPack[j].ValuePack);
			writer.WritePropertyName("price");
			writer.Write(listPack[j].Price);
			writer.WriteObjectEnd();
		}
		writer.WriteObjectEnd();
		writer.WriteObjectEnd();

		return sb.ToString ();
	}
	
}
