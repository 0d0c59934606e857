/*
 * Runs callbacks on an activity's UI thread once a task finishes. The resource-id and message
 * overloads both reduce to the action overload, and their error action shows the message as a
 * short toast.
 */
using Android.App;
using Android.Widget;
using System;
using System.Threading.Tasks;

namespace AndroidHelper
{
	public static class HelperExtensions
	{
		public static Task<T> WhenComplete<T>(this Task<T> task, Activity context, Action<T> onSuccess, int errorMessageResource)
		{
			return task.WhenComplete(context, onSuccess, context.GetString(errorMessageResource));
		}

		public static Task<T> WhenComplete<T>(this Task<T> task, Activity context, Action<T> onSuccess, string errorMessage)
		{
			return task.WhenComplete(context, onSuccess, () => Toast.MakeText(context, errorMessage, ToastLength.Short).Show());
		}

		public static Task<T> WhenComplete<T>(this Task<T> task, Activity context, Action<T> onSuccess, Action onError)
		{
			task.ContinueWith(x =>
			{
				if (x.IsCanceled || x.IsFaulted)
				{
					context.RunOnUiThread(onError);
					return;
				}

				if (onSuccess != null) context.RunOnUiThread(() => onSuccess(task.Result));
			});

			// Returns the original task, not the continuation, so awaiting the result does not
			// wait for the callbacks.
			return task;
		}
	}
}
