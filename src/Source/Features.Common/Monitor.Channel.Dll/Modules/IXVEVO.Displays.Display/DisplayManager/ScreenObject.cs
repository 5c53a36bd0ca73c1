using System.Windows.Forms;

namespace IXVEVO.Displays.Display.DisplayManager
{
	/// <summary>
	/// Screen Class.
	/// </summary>
	public class ScreenObject
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ScreenObject"/> class.
		/// </summary>
		/// <param name="scr">Instance of Screen.</param>
		public ScreenObject(Screen scr)
		{
			this.ScreenInstance = scr;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ScreenObject"/> class.
		/// </summary>
		public ScreenObject()
		{
		}

		/// <summary>
		/// Gets or sets instance of the Screen.
		/// </summary>
		public Screen ScreenInstance
		{
			get; set;
		}

		/// <summary>
		/// Get Screen object based on Monitor name.
		/// </summary>
		/// <param name="screenName">Monitor name.</param>
		/// <returns>Screen Object.</returns>
		public Screen GetMonitor(string screenName)
		{
			foreach (Screen screen in Screen.AllScreens)
			{
				if (screenName.Contains(screen.DeviceName))
				{
					return screen;
				}
			}

			return null;
		}
	}
}
