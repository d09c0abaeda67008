/*
 * Holds the API keys and device-ID options given to StartPlugin, all null until set.
 */
namespace Batch
{
	public class Config
	{
		public bool? CanUseIDFA;
		public bool? CanUseAndroidID;
		public string AndroidAPIKey;
		public string IOSAPIKey;
		
		public Config()
		{
			CanUseIDFA = null;
			CanUseAndroidID = null;
			AndroidAPIKey = null;
			IOSAPIKey = null;
		}
	}
}
