/*
 * Describes a quiz category with an id, a display index, a name, a price and its list of quizzes,
 * and writes it to JSON with every quiz embedded. The two constructors treat the quiz list
 * differently.
 */
using UnityEngine;
using LitJson;
using System.Text;
using System.Collections.Generic;

public class Categorie{
	
	private int id;
	private string name;
	private int index;
	private int price;
	private List<Quiz> list_Quiz = new List<Quiz>();
	
	/// <summary>
	/// Shares the source's quiz list instead of copying it, so adding or removing quizzes through
	/// either category affects both.
	/// </summary>
	public Categorie(Categorie cat)
	{
		this.id = cat.id;
		this.name = cat.name;
		this.price = cat.price;
		this.list_Quiz = cat.list_Quiz;
		this.index = cat.index;
	}
	
	public Categorie(int _id, int _price, string _name, List<Quiz> _list_Quiz, int _index)
	{ 
		id = _id;
		name= _name;
		price = _price;
		// Copies the list, so later changes to the caller's list do not reach this category.
		list_Quiz = new List<Quiz>(_list_Quiz);
		index = _index;
	}
	
	public int Id
	{
		get{return id;}
		set{id=value;}
	}
	public int Index
	{
		get{return index;}
		set{index=value;}
	}
	public string Name
	{
		get{return name;}
		set{name=value;}
	}
	public int Price
	{
		get{return price;}
		set{price=value;}
	}
	public List<Quiz> List_Quiz
	{
		get{return list_Quiz;}
		set{list_Quiz=value;}
	}
	
	public string ToJSON()
	{
		StringBuilder sb = new StringBuilder ();
		JsonWriter writer = new JsonWriter(sb);
		writer.WriteObjectStart();
		writer.WritePropertyName("id");
		writer.Write(id);
		writer.WritePropertyName("index");
		writer.Write(index);
		writer.WritePropertyName("name");
		writer.Write(name);
		writer.WritePropertyName("price");
		writer.Write(price);
		writer.WritePropertyName("quiz_list");
		writer.WriteArrayStart();
		for ( int i=0; i<list_Quiz.Count; i++)
		{
			// Each quiz's JSON string is parsed back into a JsonData and written through the same
			// writer, so quizzes appear as nested objects in quiz_list rather than as quoted
			// strings.
			JsonMapper.ToObject(list_Quiz[i].ToJSON()).ToJson(writer);
		}
		writer.WriteArrayEnd();
		writer.WriteObjectEnd();
		return sb.ToString ();
	}
}
