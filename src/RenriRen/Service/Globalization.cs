using System.Windows;


namespace RenriRen
{
    /// <summary>
    /// Provides easy access to the localized resources for the AppResources class.
    /// </summary>
    public class LocalizedStrings
	{
		public LocalizedStrings()
		{
		}

		private static AppResources localizedResources = new AppResources();
        
		public AppResources LocalizedResources { get { return localizedResources; } }
	}
}
