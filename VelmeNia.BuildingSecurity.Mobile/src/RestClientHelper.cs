using System.Net;
using System.Linq;
using RestSharp.Portable;
using System;
using VelmeNia.BuildingSecurity.Mobile.Utility;
using RestSharp.Portable.HttpClient;
using Newtonsoft.Json;
using System.Threading.Tasks;
using VelmeNia.BuildingSecurity.Mobile.Exceptions;

namespace VelmeNia.BuildingSecurity.Mobile
{
    /// <summary>
    /// Turns RestSharp responses into sign-in states or typed results, and reports failed or
    /// unauthorized calls as library exceptions.
    /// </summary>
    public static class RestClientHelper
    {
        /// <summary>
        /// A static event, so every handler added stays subscribed for the life of the process
        /// until it is removed explicitly.
        /// </summary>
        private static event Action UnauthorizationUpdateReceived;

        /// <summary>
        /// Must be set before the generic AssertSuccess is called, or that call returns default(T)
        /// because no deserializer can be found.
        /// </summary>
        public static IRestClient RestClient { get; set; }

        /// <summary>
        /// Subscribe to event, trigger when 401 returned
        /// </summary>
        /// <param name="onUpdate">function to be triggered when any update is received</param>
        public static void SubscribeForUnauthorizationUpdates(Action onUpdate)
        {
            UnauthorizationUpdateReceived += onUpdate;
        }

        /// <summary>
        /// Unsubscribe to event, trigger when 401 returned
        /// </summary>
        /// <param name="onUpdate">function to be unsubscribed</param>
        public static void UnSubscribeForUnauthorizationUpdates(Action onUpdate)
        {
            UnauthorizationUpdateReceived -= onUpdate;
        }


        /// <summary>
        /// Only 200 and 204 count as success here, which is narrower than the 2xx range that
        /// ExecuteTask accepts.
        /// </summary>
        public static bool IsSuccesful(this IRestResponse response)
        {
            return response.StatusCode == HttpStatusCode.OK ||
                   response.StatusCode == HttpStatusCode.NoContent;
        }

        public static Models.SigninStatus SigninStatus(this IRestResponse response)
        {
            if (response.IsSuccesful())
            {
                return Models.SigninStatus.Authorized;
            }

            // 404 is reported as ServerNotFound. Every other non-success code, 500 included, is
            // reported as Unauthorized.
            if (response.StatusCode == HttpStatusCode.NotFound)
            {
                return Models.SigninStatus.ServerNotFound;
            }

            return Models.SigninStatus.Unauthorized;
        }

        /// <summary>
        /// Complete the task if the status is in 2xx range, else throw exception with message from response. 
        /// If 401 is returned, raising the event for subscribed handlers to take proper action.
        /// </summary>
        /// <returns>T, the deserialized object type</returns>
        /// <param name="response">Response.</param>
        public async static Task<T> AssertSuccess<T>(this Task<IRestResponse> response)
        {
            if (response == null)
            {
                throw new ArgumentNullException("response");
            }
            await ExecuteTask(response);
            // Chooses the deserializer from the response content type. An unknown type, or a null
            // RestClient, gives default(T) rather than an exception.
            var deserializer = RestClientHelper.RestClient?.GetHandler(response.Result.ContentType);
            return deserializer == null ? default(T) : deserializer.Deserialize<T>(response.Result);
        }

        /// <summary>
        /// Complete the task if the status is in 2xx range, else throw exception with message from response. 
        /// If 401 is returned, raising the event for subscribed handlers to take proper action.
        /// </summary>
        /// <returns>Response.</returns>
        /// <param name="response">Response.</param>
        public async static Task<IRestResponse> AssertSuccess(this Task<IRestResponse> response)
        {
            if (response == null)
            {
                throw new ArgumentNullException("response");
            }
            await ExecuteTask(response);
            return response.Result;
        }

        private async static Task ExecuteTask(Task<IRestResponse> response)
        {
            // The continuation runs whether the request succeeded, faulted or was canceled. Any
            // exception it throws ends up in the awaited task.
            await  response.ContinueWith(t =>
            {
                if (t.IsFaulted || t.IsCanceled)
                {
                    // Unwraps any AggregateException layers so the caller sees the real transport
                    // error message.
                    var message = t.Exception != null
                        ? t.Exception.GetInnermostException().Message
                        : "The request was canceled.";
                    throw new BuildingSecurityMobileException(message);
                }

                if (response.Result.StatusCode.IsSuccess())
                {
                    return;
                }

                // Subscribers are raised before the throw, so they run even when the caller
                // catches the exception.
                if (response.Result.StatusCode == HttpStatusCode.Unauthorized)
                {
                    UnauthorizationUpdateReceived?.Invoke();
                    throw new AuthenticationRequiredException(response.Result.StatusDescription);
                }
                else
                {
                    throw new BuildingSecurityMobileException(response.Result.StatusDescription);
                }
            });
        }
    }
}
