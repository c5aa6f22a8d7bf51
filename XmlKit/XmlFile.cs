using System.Xml;

namespace TELTATRO.XmlKit
{
	/// <summary>
	/// A document kept as XML. Subclasses read their values from it in Cache, which runs each
	/// time the document is set.
	/// </summary>
	public class XmlFile
	{
		#region Local Data
		private XmlDocument mXmlDocument = null;
		#endregion

		#region Properties
		public XmlDocument XmlDocument
		{
			get { return mXmlDocument; }
			set
			{
				Clear();
				mXmlDocument = value;
				Cache();
			}
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// Forgets what Cache read.
		/// </summary>
		public virtual void Clear()
		{
		}
		#endregion

		#region Protected Functions
		/// <summary>
		/// Reads the values of the document just set.
		/// </summary>
		protected virtual void Cache()
		{
		}
		#endregion
	}
}
