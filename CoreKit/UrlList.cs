using System.Collections.Generic;

namespace TELTATRO.CoreKit
{
	/// <summary>
	/// A list of locations.
	/// </summary>
	public class UrlList : List<Url>
	{
		public void Add(IUrl url)
		{
			base.Add(url as Url ?? url.ToUrl());
		}

		/// <summary>
		/// Adds the location unless an equal one is in the list.
		/// </summary>
		public void AddUnique(Url url)
		{
			if (!Contains(url))
				Add(url);
		}

		/// <summary>
		/// Removes every location equal to the url; how many were removed.
		/// </summary>
		public int RemoveEqual(Url url)
		{
			return RemoveAll(u => u.Equals(url));
		}
	}
}
