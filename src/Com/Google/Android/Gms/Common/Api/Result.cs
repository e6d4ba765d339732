namespace Com.Google.Android.Gms.Common.Api
{
	/// <summary>
	/// Data interface for com.google.android.gms.common.api.Result
	/// </summary>
	public interface Result
	{
		/// <summary>
		/// Returns the status of this result.
		/// </summary>
		Status getStatus();
	}
}
