// Stand-in for the WinRT namespace Windows.UI.Notifications, which this platform does not serve:
// the members that ToastHandler calls. A shown toast is written to standard output.
using System;
using Windows.Data.Xml.Dom;

namespace Windows.UI.Notifications
{
	/// <summary>
	/// Toast templates.
	/// </summary>
	public enum ToastTemplateType
	{
		/// <summary>
		/// An image, a bold line and a line that wraps.
		/// </summary>
		ToastImageAndText03,
	}

	/// <summary>
	/// Creates toast notifiers and templates.
	/// </summary>
	public static class ToastNotificationManager
	{
		/// <summary>
		/// Gets the XML content of a toast template.
		/// </summary>
		/// <param name="type">Template.</param>
		/// <returns>The template content.</returns>
		public static XmlDocument GetTemplateContent(ToastTemplateType type)
		{
			return new XmlDocument($"<toast><visual><binding template=\"{type}\"><image id=\"1\" src=\"\"/><text id=\"1\"/><text id=\"2\"/></binding></visual></toast>");
		}

		/// <summary>
		/// Creates a notifier for an application.
		/// </summary>
		/// <param name="applicationId">Application id.</param>
		/// <returns>The notifier.</returns>
		public static ToastNotifier CreateToastNotifier(string applicationId)
		{
			if (string.IsNullOrEmpty(applicationId))
			{
				throw new ArgumentException("The application id is empty.", nameof(applicationId));
			}

			return new ToastNotifier(applicationId);
		}
	}

	/// <summary>
	/// Shows toasts for an application.
	/// </summary>
	public sealed class ToastNotifier
	{
		/// <summary>
		/// Application id.
		/// </summary>
		private readonly string applicationId;

		/// <summary>
		/// Initializes a new instance of the <see cref="ToastNotifier"/> class.
		/// </summary>
		/// <param name="applicationId">Application id.</param>
		internal ToastNotifier(string applicationId)
		{
			this.applicationId = applicationId;
		}

		/// <summary>
		/// Shows a toast: writes the application id and its XML to standard output.
		/// </summary>
		/// <param name="notification">Toast to show.</param>
		public void Show(ToastNotification notification)
		{
			Console.WriteLine($"{this.applicationId}: {notification.Content.Document.OuterXml}");
		}
	}

	/// <summary>
	/// A toast.
	/// </summary>
	public sealed class ToastNotification
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ToastNotification"/> class.
		/// </summary>
		/// <param name="content">XML content of the toast.</param>
		public ToastNotification(XmlDocument content)
		{
			this.Content = content;
		}

		/// <summary>
		/// Gets the XML content of the toast.
		/// </summary>
		public XmlDocument Content { get; }
	}
}
