/*
 * Holds the shop configuration as a list of ItemConfig entries, each with its packs. It can be
 * built from the config array of a SimpleJSON node and flattened into one ItemBuyPrice per pack by
 * retrieveListItem. ToJSON writes it back with LitJson in the same config, item_data and pack_N
 * shape.
 */
using UnityEngine;
using System;
using SimpleJSON;
using System.Collections.Generic;
using System.Text;
using LitJson;

public class Configuration{
	private List<ItemConfig> listConfig = new List<ItemConfig>();
	
	//CONSTRUCTOR
	public Configuration () {
		listConfig = new List<ItemConfig>();
		
	}
	
	public Configuration (List<ItemConfig> _listConfig) {
		
		listConfig = new List<ItemConfig>(_listConfig);
		
	}
	
	public Configuration (Configuration temp) {
		
		listConfig = new List<ItemConfig>(temp.ListConfig);
		
	}


	/// <summary>
	/// Reads each element of the config array into an ItemConfig; an empty array gives an empty
	/// list.
	/// </summary>
	public Configuration (SimpleJSON.JSONNode infoJson) {
		
		listConfig = new List<ItemConfig>();
		for(int i =0;i<(infoJson["config"].Count);i++)
		{
			ItemConfig itemTemp =new ItemConfig(infoJson["config"][i]);
			listConfig.Add(itemTemp);
		}
		

	}
	
	
	//ACCESSORS
	public List<ItemConfig> ListConfig
	{
		get{return this.listConfig;}
		set{this.listConfig = value;}
	}
	
	
	
	/// <summary>
	/// Flattens every pack of every item, in order. IdPack is the 1-based position of the pack
	/// within its item, so items with 3 and 2 packs give five entries with pack ids 1, 2, 3, 1, 2.
	/// </summary>
	public List< ItemBuyPrice > retrieveListItem(){
		List< ItemBuyPrice >  listitem = new List< ItemBuyPrice >() ;
		for ( int i = 0; i<this.ListConfig.Count; i++) {
			for (int j =0; j<this.ListConfig[i].ListPack.Count; j++) {
				
				ItemBuyPrice temp = new ItemBuyPrice();
				temp.IdItem = this.ListConfig[i].IdItem;
				temp.IdPack = j+1;
				temp.ValuePack = this.ListConfig[i].ListPack[j].ValuePack;
				temp.Price = this.ListConfig[i].ListPack[j].Price;
				listitem.Add(temp) ;
			}
		}
		return listitem;
	}
	
	public string ToJSON()
	{
		StringBuilder sb = new StringBuilder ();
		JsonWriter writer = new JsonWriter(sb);
		writer.WriteObjectStart();
		writer.WritePropertyName("config");
		
		writer.WriteArrayStart();
		for ( int i = 0; i<this.listConfig.Count; i++) {
			writer.WriteObjectStart();
			writer.WritePropertyName("id");
			writer.Write(listConfig[i].Id);
			writer.WritePropertyName("item_id");
			writer.Write(listConfig[i].IdItem);
			writer.WritePropertyName("item_name");
			writer.Write(listConfig[i].NameItem);
			writer.WritePropertyName("item_data");
			writer.WriteObjectStart();
			for (int j =0; j<this.listConfig[i].ListPack.Count; j++) {
				// Pack keys are numbered from pack_1 in list order, the same names ItemConfig's
				// JSON constructor looks up.
				writer.WritePropertyName("pack_"+(j+1).ToString());
				writer.WriteObjectStart();
				writer.WritePropertyName("name");
				writer.Write(listConfig[i].ListPack[j].Name);
				writer.WritePropertyName("value");
				writer.Write(listConfig[i].ListPack[j].ValuePack);
				writer.WritePropertyName("price");
				writer.Write(listConfig[i].ListPack[j].Price);
				writer.WriteObjectEnd();
			}
			writer.WriteObjectEnd();
			writer.WriteObjectEnd();
		}
		writer.WriteArrayEnd();
		writer.WriteObjectEnd();
		return sb.ToString ();
	}

}
