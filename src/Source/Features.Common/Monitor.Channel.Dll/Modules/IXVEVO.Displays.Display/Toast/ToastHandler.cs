/*
 * Builds a Windows toast from the ToastImageAndText03 template. It fills the template's text
 * elements with the title and message, and sets the image source when a path is given. It then
 * shows the toast through a notifier created for the given application name. Any exception along
 * the way is logged and turned into a false return instead of propagating, so callers only need to
 * check the result.
 */
using System;
using System.Diagnostics.Tracing;
using Windows.Data.Xml.Dom;
using Windows.UI.Notifications;
using IXVEVO.Displays.Display.Util;
using IXVEVO.Displays.Log;

namespace IXVEVO.Displays.Display.Toast
{
	/// <summary>
	/// IToast Implementation.
	/// </summary>
	public class ToastHandler : IToastHandler
	{
		/// <summary>
		/// Logging.
		/// </summary>
		private readonly ILogger logger;

		/// <summary>
		/// Initializes a new instance of the <see cref="ToastHandler"/> class.
		/// </summary>
		/// <param name="logger">ILogger.</param>
		public ToastHandler(ILogger logger)
		{
			this.logger = logger;
		}

		/// <summary>
		/// popUp Toast.
		/// </summary>
		/// <param name="message">message to display on toast.</param>
		/// <param name="applicationName">application name.</param>
		/// <param name="tittle">tittle of Toast.</param>
		/// <param name="imagePath">imagePath of toast.</param>
		/// <returns>bool.</returns>
		public bool PopupToast(string message, string applicationName, string tittle = "", string imagePath = "")
		{
			bool returnStatus;

			try
			{
				this.logger.WriteLog(EventLevel.Verbose, "ToastHandler::PopupToast - Start");
				XmlDocument toastXml = ToastNotificationManager.GetTemplateContent(ToastTemplateType.ToastImageAndText03);
				XmlNodeList toastXmlNodeList = toastXml.GetElementsByTagName(Constants.ToastTextElement);

				// Text element 0 takes the title and stays empty when no title is given; every
				// later text element gets the message.
				for (int index = 0; index < toastXmlNodeList.Length; index++)
				{
					if (index == 0 && !string.IsNullOrEmpty(tittle))
					{
						toastXmlNodeList[index].AppendChild(toastXml.CreateTextNode(tittle));
					}
					else if (index > 0)
					{
						toastXmlNodeList[index].AppendChild(toastXml.CreateTextNode(message));
					}
				}

				// An empty or null imagePath leaves the template's image source untouched.
				if (!string.IsNullOrEmpty(imagePath))
				{
					XmlNodeList toastImageAttributes = toastXml.GetElementsByTagName(Constants.ToastImageElement);
#pragma warning disable S1854 // False positve need to check further. unused assignments should be removed
					IXmlNode srcAttribute = toastImageAttributes?[0].Attributes.GetNamedItem(Constants.ToastImageSourceAttribute);
#pragma warning restore S1854 // Unused assignments should be removed
					if (srcAttribute is object)
					{
						srcAttribute.NodeValue = imagePath;
					}

					if (toastImageAttributes is object)
					{
						if (toastImageAttributes[0].Attributes?.GetNamedItem(Constants.ToastImageSourceAttribute)?.NodeValue != null)
						{
							toastImageAttributes[0].Attributes.GetNamedItem(Constants.ToastImageSourceAttribute).NodeValue = imagePath;
						}
					}
				}

				ToastNotification toast = new ToastNotification(toastXml);
				// A notifier is created on each call from applicationName, which picks the app the
				// toast is shown under.
				ToastNotificationManager.CreateToastNotifier(applicationName).Show(toast);
				returnStatus = true;

				this.logger.WriteLog(EventLevel.Verbose, "ToastHandler::PopupToast - End");
			}
			catch (Exception ex)
			{
				// Failures in template lookup, XML edits or showing the toast all end here, so the
				// method never throws.
				this.logger.LogException(ex);
				returnStatus = false;
			}

			return returnStatus;
		}
	}
}
