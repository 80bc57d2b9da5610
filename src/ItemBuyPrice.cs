/*
 * Describes one purchasable pack of an item: the item id, the pack id, the pack's value and its
 * price as a float. Instances come from Configuration.retrieveListItem, from a SimpleJSON node or
 * from values. ToJSON writes the same four keys that the JSON readers expect, so writing and
 * reading back keeps all four fields.
 */
using UnityEngine;
using SimpleJSON;
using System.Text;
using LitJson;

public class ItemBuyPrice{
	/// <summary>
	/// Ids and value default to -1 and price to 0.
	/// </summary>
	public ItemBuyPrice () {
		
		this.idItem = -1;
		this.idPack = -1;
		this.valuePack = -1;
		this.price = 0;
	}

	public ItemBuyPrice (int _idItem, int _idPack, int _valuePack, float _price) {
		
		this.idItem = _idItem;
		this.idPack = _idPack;
		this.valuePack = _valuePack;
		this.price = _price;
	}
	
	public ItemBuyPrice (ItemBuyPrice buyItem) {
		
		this.idItem = buyItem.IdItem;
		this.idPack = buyItem.IdPack;
		this.valuePack = buyItem.valuePack;
		this.price = buyItem.Price;
	}
	public ItemBuyPrice (JSONNode infoJson) {
		this.idItem = infoJson["item_id"].AsInt;
		this.idPack = infoJson["pack_id"].AsInt;
		this.valuePack = infoJson["value_pack"].AsInt;
		this.price = infoJson["price"].AsFloat;
	}
	
	private int idItem;
	public int IdItem{
		get{return this.idItem;}
		set{this.idItem = value;}
	}
	
	private int idPack;
	public int IdPack{
		get{return this.idPack;}
		set{this.idPack = value;}
	}
	
	private int valuePack;
	public int ValuePack{
		get{return this.valuePack;}
		set{this.valuePack = value;}
	}
	
	private float price;
	public float Price{
		get{return this.price;}
		set{this.price = value;}
	}
	
	
	/// <summary>
	/// Builds and returns a new instance from the node and leaves this one unchanged; it reads the
	/// same keys as the JSON constructor.
	/// </summary>
	public ItemBuyPrice RetrieveFromJson(JSONNode infoJson)
	{
		ItemBuyPrice temp = new ItemBuyPrice();
		temp.IdItem = infoJson["item_id"].AsInt;
		temp.idPack = infoJson["pack_id"].AsInt;
		temp.valuePack = infoJson["value_pack"].AsInt;
		temp.price = infoJson["price"].AsFloat;
		return temp;

	}
	public string ToJSON()
	{
		StringBuilder sb = new StringBuilder ();
		JsonWriter writer = new JsonWriter(sb);
		writer.WriteObjectStart();
		writer.WritePropertyName("item_id");
		writer.Write(this.idItem);
		writer.WritePropertyName("pack_id");
		writer.Write(this.idPack);
		writer.WritePropertyName("value_pack");
		writer.Write(this.valuePack);
		writer.WritePropertyName("price");
		writer.Write(this.price);
		writer.WriteObjectEnd();
		return sb.ToString ();
		
	}
}
