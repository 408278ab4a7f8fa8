using System.Linq;

namespace Com.Google.Android.Gms.Common.Api
	{
	/// <summary>
	/// Represents the results of work.
	/// </summary>
	public interface Result
		{
		/// <summary>
		/// Returns the status of the work.
		/// </summary>
		/// <return>An instance of Status representing the status of the work.</return>
		Status getStatus();
		}

	/// <summary>
	/// Interface for a client that receives results from an asynchronous operation.
	/// </summary>
	/// <typeparam name="R"/>
	public interface ResultCallback<R> where R : Result
		{
		/// <summary>
		/// Called when a result is available from an asynchronous operation.
		/// </summary>
		/// <param name="arg_Result_1">The returned Result object.</param>
		void onResult(R arg_Result_1);
		}
	}
