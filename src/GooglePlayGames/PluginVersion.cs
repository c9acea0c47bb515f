namespace GooglePlayGames
{
	/// <summary>
	/// The version number of the Google Play Games C# plugin.
	/// </summary>
	public class PluginVersion
	{
		/// <summary>
		/// The version code as an integer.
		/// </summary>
        public const int VersionInt = 2306;
		
		/// <summary>
		/// The version string.  
		/// </summary>
		public const string VersionString = "0.9.02";
		
		/// <summary>
		/// The minimum gms core version code.
		/// </summary>
		public const long MinGmsCoreVersionCode = 4452000;
	}
}
