using System.Xml.Serialization;

namespace IXVEVO.Displays.Display.XMLModel
{
	/// <summary>
	/// Single Dll Object model.
	/// </summary>
	[XmlRoot(ElementName = "dll")]
	public class Dll
	{
		/// <summary>
		/// Gets or sets the Dll file name.
		/// </summary>
		[XmlElement(ElementName = "name")]
		public string Name
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the Class name which is inside the Dll file.
		/// </summary>
		[XmlElement(ElementName = "class")]
		public string Class
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the Dll file Manufacturer Name(IXVEVO or non-IXVEVO).
		/// </summary>
		[XmlAttribute(AttributeName = "Manufacturer")]
		public string Manufacturer
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the Dll file Model Name.
		/// </summary>
		[XmlAttribute(AttributeName = "Model")]
		public string Model
		{
			get;
			set;
		}
	}
}
