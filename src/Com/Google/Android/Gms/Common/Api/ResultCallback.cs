namespace Com.Google.Android.Gms.Common.Api
{
	/// <summary>
	/// Callback interface for com.google.android.gms.common.api.ResultCallback
	/// </summary>
	public interface ResultCallback<R> where R : Result
	{
		/// <summary>
		/// Called when the result is ready.
		/// </summary>
		void onResult(R arg_Result_1);
	}
}
