/// <summary>
/// Four pack kinds, numbered 0 to 3 in declared order by default.
/// </summary>
public enum typePack
{
	Gold,
	Try,
	Bonus,
	categorie
}
