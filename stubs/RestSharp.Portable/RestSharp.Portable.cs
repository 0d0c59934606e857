// Stand-in for RestSharp.Portable (Core and HttpClient), which NuGet does not serve here.
// Only the members that VelmeNia.BuildingSecurity.Mobile calls, written from its callers,
// over System.Net.Http.HttpClient and Newtonsoft.Json.
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace RestSharp.Portable
{
    /// <summary>
    /// RestSharp.Portable also has PUT, DELETE and other verbs; this stub has only GET and POST,
    /// and its RestClient sends every request that is not POST as GET.
    /// </summary>
    public enum Method { GET, POST }

    /// <summary>
    /// RestSharp.Portable also has GetOrPost and Cookie kinds; without them, AddParameter here
    /// always needs one of these four types given explicitly.
    /// </summary>
    public enum ParameterType { QueryString, UrlSegment, HttpHeader, RequestBody }

    public class Parameter
    {
        public string Name { get; set; }
        public object Value { get; set; }
        public ParameterType Type { get; set; }
    }

    public interface IRestRequest
    {
        string Resource { get; }
        Method Method { get; }
        IList<Parameter> Parameters { get; }
    }

    public class RestRequest : IRestRequest
    {
        public RestRequest(string resource) : this(resource, Method.GET) { }

        public RestRequest(string resource, Method method)
        {
            Resource = resource;
            Method = method;
            Parameters = new List<Parameter>();
        }

        public RestRequest(Uri resource, Method method) : this(resource.OriginalString, method) { }

        public string Resource { get; private set; }
        public Method Method { get; private set; }
        public IList<Parameter> Parameters { get; private set; }
    }

    public static class RestRequestExtensions
    {
        public static IRestRequest AddParameter(this IRestRequest request, string name, object value, ParameterType type)
        {
            request.Parameters.Add(new Parameter { Name = name, Value = value, Type = type });
            return request;
        }

        public static IRestRequest AddHeader(this IRestRequest request, string name, object value)
        {
            return request.AddParameter(name, value, ParameterType.HttpHeader);
        }

        public static IRestRequest AddBody(this IRestRequest request, object obj)
        {
            return request.AddParameter("application/json", obj, ParameterType.RequestBody);
        }

        public static IRestRequest AddUrlSegment(this IRestRequest request, string name, object value)
        {
            return request.AddParameter(name, value, ParameterType.UrlSegment);
        }

        public static IRestRequest AddQueryParameter(this IRestRequest request, string name, object value)
        {
            return request.AddParameter(name, value, ParameterType.QueryString);
        }
    }

    public interface IRestResponse
    {
        HttpStatusCode StatusCode { get; }
        string StatusDescription { get; }
        string ContentType { get; }
    }

    public interface IRestResponse<out T> : IRestResponse
    {
        T Data { get; }
    }

    public interface IDeserializer
    {
        T Deserialize<T>(IRestResponse response);
    }

    public interface IRestClient : IDisposable
    {
        Uri BaseUrl { get; set; }
        CookieContainer CookieContainer { get; set; }
        bool IgnoreResponseStatusCode { get; set; }
        Task<IRestResponse> Execute(IRestRequest request);
        Task<IRestResponse<T>> Execute<T>(IRestRequest request);
        IDeserializer GetHandler(string contentType);
    }

    internal interface IRawContent
    {
        string Content { get; }
    }

    internal class RestResponse<T> : IRestResponse<T>, IRawContent
    {
        public HttpStatusCode StatusCode { get; set; }
        public string StatusDescription { get; set; }
        public string ContentType { get; set; }
        public string Content { get; set; }
        public T Data { get; set; }
    }

    internal class JsonDeserializer : IDeserializer
    {
        public T Deserialize<T>(IRestResponse response)
        {
            var content = (response as IRawContent)?.Content;
            return string.IsNullOrEmpty(content) ? default(T) : JsonConvert.DeserializeObject<T>(content);
        }
    }
}
