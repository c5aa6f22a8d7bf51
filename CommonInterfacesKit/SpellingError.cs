namespace TELTATRO.CommonInterfacesKit
{
	/// <summary>
	/// What a spelling engine found for a word.
	/// </summary>
	public enum SpellingError
	{
		None,
		Error
	}
}
