namespace IXVEVO.Displays.Display.Toast
{
	/// <summary>
	/// Toast Handler Interface.
	/// </summary>
	public interface IToastHandler
	{
		/// <summary>
		/// Popup Toast.
		/// </summary>
		/// <param name="message">message.</param>
		/// <param name="applicationName">applicationName.</param>
		/// <param name="tittle">tittle.</param>
		/// <param name="imagePath">imagePath.</param>
		/// <returns>bool status.</returns>
		bool PopupToast(string message, string applicationName, string tittle = "", string imagePath = "");
	}
}
