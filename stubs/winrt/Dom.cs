// Stand-in for the WinRT namespace Windows.Data.Xml.Dom, which this platform does not serve:
// the members that ToastHandler calls, over System.Xml.
namespace Windows.Data.Xml.Dom
{
	/// <summary>
	/// A node of an XML document.
	/// </summary>
	public interface IXmlNode
	{
		/// <summary>
		/// Gets the attributes of the node.
		/// </summary>
		XmlNamedNodeMap Attributes { get; }

		/// <summary>
		/// Gets or sets the value of the node.
		/// </summary>
		object NodeValue { get; set; }

		/// <summary>
		/// Appends a child node.
		/// </summary>
		/// <param name="newChild">Node to append.</param>
		/// <returns>The appended node.</returns>
		IXmlNode AppendChild(IXmlNode newChild);
	}

	/// <summary>
	/// An XML document.
	/// </summary>
	public sealed class XmlDocument
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="XmlDocument"/> class.
		/// </summary>
		/// <param name="xml">XML text of the document.</param>
		internal XmlDocument(string xml)
		{
			this.Document.LoadXml(xml);
		}

		/// <summary>
		/// Gets the document that this one wraps.
		/// </summary>
		internal System.Xml.XmlDocument Document { get; } = new System.Xml.XmlDocument();

		/// <summary>
		/// Gets the elements of a name.
		/// </summary>
		/// <param name="tagName">Element name.</param>
		/// <returns>The elements in document order.</returns>
		public XmlNodeList GetElementsByTagName(string tagName)
		{
			return new XmlNodeList(this.Document.GetElementsByTagName(tagName));
		}

		/// <summary>
		/// Creates a text node.
		/// </summary>
		/// <param name="data">Text of the node.</param>
		/// <returns>The text node.</returns>
		public IXmlNode CreateTextNode(string data)
		{
			return new XmlNode(this.Document.CreateTextNode(data));
		}
	}

	/// <summary>
	/// A list of nodes.
	/// </summary>
	public sealed class XmlNodeList
	{
		/// <summary>
		/// Nodes of the list.
		/// </summary>
		private readonly System.Xml.XmlNodeList nodes;

		/// <summary>
		/// Initializes a new instance of the <see cref="XmlNodeList"/> class.
		/// </summary>
		/// <param name="nodes">Nodes of the list.</param>
		internal XmlNodeList(System.Xml.XmlNodeList nodes)
		{
			this.nodes = nodes;
		}

		/// <summary>
		/// Gets the number of nodes.
		/// </summary>
		public uint Length => (uint)this.nodes.Count;

		/// <summary>
		/// Gets a node by index.
		/// </summary>
		/// <param name="index">Index of the node.</param>
		/// <returns>The node.</returns>
		public IXmlNode this[int index] => new XmlNode(this.nodes[index]);
	}

	/// <summary>
	/// The attributes of an element.
	/// </summary>
	public sealed class XmlNamedNodeMap
	{
		/// <summary>
		/// Attributes of the element.
		/// </summary>
		private readonly System.Xml.XmlAttributeCollection attributes;

		/// <summary>
		/// Initializes a new instance of the <see cref="XmlNamedNodeMap"/> class.
		/// </summary>
		/// <param name="attributes">Attributes of the element.</param>
		internal XmlNamedNodeMap(System.Xml.XmlAttributeCollection attributes)
		{
			this.attributes = attributes;
		}

		/// <summary>
		/// Gets an attribute by name.
		/// </summary>
		/// <param name="name">Attribute name.</param>
		/// <returns>The attribute, or null.</returns>
		public IXmlNode GetNamedItem(string name)
		{
			var attribute = this.attributes[name];
			return attribute == null ? null : new XmlNode(attribute);
		}
	}

	/// <summary>
	/// A node over a System.Xml node.
	/// </summary>
	internal sealed class XmlNode : IXmlNode
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="XmlNode"/> class.
		/// </summary>
		/// <param name="node">Node to wrap.</param>
		internal XmlNode(System.Xml.XmlNode node)
		{
			this.Node = node;
		}

		/// <summary>
		/// Gets the wrapped node.
		/// </summary>
		internal System.Xml.XmlNode Node { get; }

		/// <inheritdoc/>
		public XmlNamedNodeMap Attributes => this.Node.Attributes == null ? null : new XmlNamedNodeMap(this.Node.Attributes);

		/// <inheritdoc/>
		public object NodeValue
		{
			get => this.Node.Value;
			set => this.Node.Value = (string)value;
		}

		/// <inheritdoc/>
		public IXmlNode AppendChild(IXmlNode newChild)
		{
			this.Node.AppendChild(((XmlNode)newChild).Node);
			return newChild;
		}
	}
}
