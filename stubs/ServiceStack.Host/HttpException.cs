// Stand-in for ServiceStack.Host's HttpException (ServiceStack.Host is not served): an HTTP error
// answer with its status code and description.
using System;

namespace ServiceStack.Host
{
    public class HttpException : Exception
    {
        public HttpException(int statusCode, string statusDescription)
            : base($"HTTP {statusCode}")
        {
            StatusCode = statusCode;
            StatusDescription = statusDescription;
        }

        public int StatusCode { get; }

        public string StatusDescription { get; }
    }
}
