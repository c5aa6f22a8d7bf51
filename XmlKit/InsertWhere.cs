namespace TELTATRO.XmlKit
{
	/// <summary>
	/// Where a node goes relative to a target node: beside it, or as its first or last child.
	/// </summary>
	public enum InsertWhere
	{
		Before,
		After,
		First,
		Last
	}
}
