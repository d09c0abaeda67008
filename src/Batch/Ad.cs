/*
 * Keeps the name Ad as an obsolete subclass of Interstitial with the same constructor.
 */
namespace Batch
{
	using System;

	using UnityEngine;

	/**
	 * @deprecated Use Batch.Interstitial
	 */
	[Obsolete("Please use Batch.Interstitial")]
	public class Ad : Interstitial
	{
		[Obsolete("Please use Batch.Interstitial")]
		public Ad(string placement) : base(placement)
		{
		}
	}
}
