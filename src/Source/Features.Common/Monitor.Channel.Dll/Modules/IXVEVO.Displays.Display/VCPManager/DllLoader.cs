using System;
using System.Collections.Generic;
using System.Diagnostics.Tracing;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using IXVEVO.Displays.Display.XMLModel;
using IXVEVO.Displays.DigitalSignature;
using IXVEVO.Displays.Log;
using IXVEVO.Displays.VcpManager;

namespace IXVEVO.Displays.Display.VCPManager
{
	/// <summary>
	/// This call will load all the Dll's from Assembly folder.
	/// </summary>
	public class DllLoader
	{
		/// <summary>
		/// Manufacturer keyword of IXVEVO displays in the XML file.
		/// </summary>
		private const string HPtype = "IXVEVO";

		/// <summary>
		/// Default keyword in the XML file.
		/// </summary>
		private const string DefaultType = "Default";

		/// <summary>
		/// Name of the Xml.
		/// </summary>
		private const string DllListXml = "HinchDLLInfo.xml";

		/// <summary>
		/// Directory path of the XML.
		/// </summary>
		private readonly string xmlPath;

		/// <summary>
		/// Dll collection object.
		/// </summary>
		private DllCollection dllCollection;

		/// <summary>
		/// Logging Instance.
		/// </summary>
		private readonly ILogger logger;

		/// <summary>
		/// This Dictionary will have IXVEVO display names(key) and corresponding classInstance(value) loaded from DLL.
		/// </summary>
		private readonly Dictionary<string, BaseVcpManager> dllHpCollection = new Dictionary<string, BaseVcpManager>();

		/// <summary>
		/// This Dictionary will have Non-IXVEVO display names(key) and corresponding classInstance(value) loaded from DLL.
		/// </summary>
		private readonly Dictionary<string, BaseVcpManager> dllNonHpCollection = new Dictionary<string, BaseVcpManager>();

		/// <summary>
		/// Initializes a new instance of the <see cref="DllLoader"/> class.
		/// </summary>
		/// <param name="loggerInstance">Logging instance.</param>
		public DllLoader(ILogger loggerInstance)
		{
			// The XML file is expected next to the executing assembly.
			this.xmlPath = Directory.GetParent(Assembly.GetExecutingAssembly().Location).FullName + "\\" + DllListXml;
			this.logger = loggerInstance;
			// Parsing runs in the constructor with no catch, so a missing or unreadable XML file
			// makes construction throw.
			this.ParseDllFromXml();
		}

		/// <summary>
		/// This method will convert Xml data into Object and then parse and load FillDllDictionary.
		/// </summary>
		private void ParseDllFromXml()
		{
			this.logger.WriteLog(EventLevel.Informational, "Inside ParseDllFromXml");

			XmlSerializer dllCollectionSerializer = new XmlSerializer(typeof(DllCollection));
			StreamReader dllReader = new StreamReader(this.xmlPath);
			this.dllCollection = (DllCollection)dllCollectionSerializer.Deserialize(dllReader);
			dllReader.Close();

			if (this.dllCollection != null)
			{
				this.FillDllDictionary();
			}
		}

		/// <summary>
		/// This Method will read from Class Object and Load data in a dictionary,
		/// and able to get class based on display name.
		/// </summary>
		private void FillDllDictionary()
		{
			if (this.dllCollection?.DllList != null)
			{
				foreach (var singleDll in this.dllCollection.DllList)
				{
					try
					{
						var dllPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + singleDll.Name;

						// add some validation before loading into dictionary
						var signatureChecker = new DigitalSignatureChecker(this.logger);
						// A DLL whose signature check fails is never loaded or registered. Lookups
						// for its model then fall back to the "Default" entry.
						if (!signatureChecker.CheckSignature(dllPath))
						{
							this.logger.WriteLog(EventLevel.Informational, "Signature check failed!!!.");

							continue;
						}

						this.logger.WriteLog(EventLevel.Informational, "Signature check passed.");

						var assemblyToLoad = Assembly.LoadFrom(dllPath);
						// If the class is not found or does not derive from BaseVcpManager, this
						// throws. The catches below log it and skip only this entry.
						var classInstance = (BaseVcpManager)Activator.CreateInstance(assemblyToLoad.GetType(singleDll.Class));

						// Case-sensitive match. Any other manufacturer value, including a
						// different casing, goes into the non-IXVEVO dictionary.
						if (singleDll.Manufacturer.Equals(HPtype))
						{
							// The first entry for a model wins, and later duplicates are ignored
							// without logging.
							if (!this.dllHpCollection.ContainsKey(singleDll.Model))
							{
								this.dllHpCollection.Add(singleDll.Model, classInstance);
								this.logger.WriteLog(EventLevel.Informational, $"#1#Adding {singleDll.Model}");
							}
						}
						else
						{
							// The first entry for a model wins, and later duplicates are ignored
							// without logging.
							if (!this.dllNonHpCollection.ContainsKey(singleDll.Model))
							{
								this.dllNonHpCollection.Add(singleDll.Model, classInstance);
								this.logger.WriteLog(EventLevel.Informational, $"#2#Adding {singleDll.Model}");
							}
						}
					}
					catch (FileLoadException ex)
					{
						this.logger.LogException(ex);
					}
					catch (Exception ex)
					{
						this.logger.LogException(ex);
					}
				}
			}
		}

		/// <summary>
		/// Gets the class instance from corresponding dictionary based on display name.
		/// </summary>
		/// <param name="isHpDisplay">True if IXVEVO, False if not.</param>
		/// <param name="displayModelDesc">Model description of the display.</param>
		/// <returns> Base VCPMANGER class instance.</returns>
		public BaseVcpManager GetClassInstance(bool isHpDisplay, string displayModelDesc)
		{
			BaseVcpManager classInstance;

			try
			{
				// If neither the model nor "Default" is registered, the indexer throws
				// KeyNotFoundException. The catch then returns null.
				if (isHpDisplay)
				{
					// if specific model have class , use that class else use default class only
					classInstance = this.dllHpCollection.ContainsKey(displayModelDesc) ? this.dllHpCollection[displayModelDesc] : this.dllHpCollection[DefaultType];
				}
				else
				{
					// if specific model have class , use that class else use default class only
					classInstance = this.dllNonHpCollection.ContainsKey(displayModelDesc) ? this.dllNonHpCollection[displayModelDesc] : this.dllNonHpCollection[DefaultType];
				}
			}
			catch (Exception ex)
			{
				// Callers receive null when no class could be resolved.
				classInstance = null;
				this.logger.LogException(ex);
			}

			return classInstance;
		}
	}
}
