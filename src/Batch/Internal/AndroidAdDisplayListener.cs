namespace Batch.Internal
{
	using UnityEngine;
	

	/**
	 * This files contains class based on AndroidJavaProxy.
	 * These are a bridge implementation to call Unity's C# method from Java,
	 * as they are in one that runs in java, and the other in C#.
	 */

	class AndroidAdDisplayListener : AndroidJavaProxy
	{
		private IAdDisplayListener listener;


		/// <summary>
		/// The string must match the Java interface name. The method names below must match its
		/// methods, since calls are resolved by name.
		/// </summary>
		public AndroidAdDisplayListener(IAdDisplayListener listener) : base("com.batch.android.AdDisplayListener")
		{
			this.listener = listener;
		}

		
		public void onNoAdDisplayed()
		{
			listener.FireNoAdDisplayed();
		}

		public void onAdDisplayed()
		{
			listener.FireAdDisplayed();
		}

		public void onAdClosed()
		{
			listener.FireAdClosed();
		}

		public void onAdCancelled()
		{
			listener.FireAdCancelled();
		}

		public void onAdClicked()
		{
			listener.FireAdClicked();
		}
	}

}
