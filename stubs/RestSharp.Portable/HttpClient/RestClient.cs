// Stand-in for RestSharp.Portable.HttpClient's RestClient (not served by NuGet here):
// one HttpClient per client, made on the first request, sharing the client's CookieContainer.
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace RestSharp.Portable.HttpClient
{
    public sealed class RestClient : IRestClient
    {
        private static readonly string[] JsonTypes = { "application/json", "text/json", "text/x-json", "text/javascript" };
        private readonly SemaphoreSlim _lock = new SemaphoreSlim(1, 1);
        private System.Net.Http.HttpClient _httpClient;

        public Uri BaseUrl { get; set; }
        public CookieContainer CookieContainer { get; set; }
        public bool IgnoreResponseStatusCode { get; set; }

        public IDeserializer GetHandler(string contentType)
        {
            var type = (contentType ?? "").Split(';')[0].Trim().ToLowerInvariant();
            return JsonTypes.Contains(type) ? new JsonDeserializer() : null;
        }

        public async Task<IRestResponse> Execute(IRestRequest request)
        {
            return await Execute<object>(request, false);
        }

        public async Task<IRestResponse<T>> Execute<T>(IRestRequest request)
        {
            return await Execute<T>(request, true);
        }

        private async Task<IRestResponse<T>> Execute<T>(IRestRequest request, bool deserialize)
        {
            await _lock.WaitAsync();
            try
            {
                if (_httpClient == null)
                {
                    var handler = new HttpClientHandler { CookieContainer = CookieContainer ?? new CookieContainer(), UseCookies = true };
                    _httpClient = new System.Net.Http.HttpClient(handler);
                }
                using (var message = BuildMessage(request))
                using (var answer = await _httpClient.SendAsync(message))
                {
                    if (!IgnoreResponseStatusCode)
                    {
                        answer.EnsureSuccessStatusCode();
                    }
                    var response = new RestResponse<T>
                    {
                        StatusCode = answer.StatusCode,
                        StatusDescription = answer.ReasonPhrase,
                        ContentType = answer.Content.Headers.ContentType?.ToString(),
                        Content = await answer.Content.ReadAsStringAsync()
                    };
                    var deserializer = deserialize ? GetHandler(response.ContentType) : null;
                    if (deserializer != null)
                    {
                        response.Data = deserializer.Deserialize<T>(response);
                    }
                    return response;
                }
            }
            finally
            {
                _lock.Release();
            }
        }

        private HttpRequestMessage BuildMessage(IRestRequest request)
        {
            var resource = request.Resource ?? "";
            var query = new StringBuilder();
            foreach (var parameter in request.Parameters)
            {
                var value = Convert.ToString(parameter.Value, System.Globalization.CultureInfo.InvariantCulture);
                if (parameter.Type == ParameterType.UrlSegment)
                {
                    resource = resource.Replace("{" + parameter.Name + "}", Uri.EscapeDataString(value ?? ""));
                }
                else if (parameter.Type == ParameterType.QueryString)
                {
                    query.Append(query.Length == 0 ? "?" : "&")
                         .Append(Uri.EscapeDataString(parameter.Name)).Append('=').Append(Uri.EscapeDataString(value ?? ""));
                }
            }
            var baseUrl = BaseUrl.ToString().EndsWith("/") ? BaseUrl : new Uri(BaseUrl + "/");
            var message = new HttpRequestMessage(request.Method == Method.POST ? HttpMethod.Post : HttpMethod.Get,
                                                 new Uri(baseUrl, resource + query));
            foreach (var parameter in request.Parameters)
            {
                if (parameter.Type == ParameterType.HttpHeader)
                {
                    message.Headers.TryAddWithoutValidation(parameter.Name, Convert.ToString(parameter.Value));
                }
                else if (parameter.Type == ParameterType.RequestBody)
                {
                    message.Content = new StringContent(JsonConvert.SerializeObject(parameter.Value), Encoding.UTF8, "application/json");
                }
            }
            return message;
        }

        public void Dispose()
        {
            _httpClient?.Dispose();
        }
    }
}
