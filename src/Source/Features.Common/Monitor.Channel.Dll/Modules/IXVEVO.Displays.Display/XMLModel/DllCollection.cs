using System.Collections.Generic;
using System.Xml.Serialization;

namespace IXVEVO.Displays.Display.XMLModel
{
	/// <summary>
	/// List of Dll objects.
	/// </summary>
	[XmlRoot(ElementName = "DllCollection")]
	public class DllCollection
	{
		/// <summary>
		/// Gets or sets list of Dll objects.
		/// </summary>
		[XmlElement(ElementName = "dll")]
		public List<Dll> DllList
		{
			get;
			set;
		}
	}
}
