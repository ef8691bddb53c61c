using System;
using System.Net.Http;
using Iron.WebScraper.Extensions;
using Newtonsoft.Json;

namespace IronWebScraper
{
    public class Request
    {
        [JsonProperty] private string _url;
        private Uri _uri;
        private string _method = HttpMethods.Get;
        [JsonProperty] internal string payload;
        internal FormUrlEncodedContent formContent;
        

        public MetaData MetaData;
        public string Url
        {
            get => _url;
            set => _url = value;
        }
        public HttpIdentity Identity;
        public Action<Response> Action;
        int _tries;

        public int Retries
        {
            get => _tries;
            internal set => _tries = value;
        }

        public string Method
        {
            get => _method;
            internal set => _method = value;
        }

        public static string Hash(Request request)
        {
            // Only the part before the first space is hashed, so a URL with trailing text after a
            // space hashes like the bare URL.
            var firstValue = request.Url.Split(' ')[0];
            // The hash joins the URL hash, callback method name and a hash of both, so the same
            // URL with different callbacks is cached separately.
            var hash =  $"{Encoder.ComputeHash(firstValue)}:{request.Action.Method.Name}:{Encoder.ComputeHash($"{request.Action.Method.Name}{firstValue}")}";

            // Form content is added only for requests that carry it, so a GET and a form POST to
            // one URL differ.
            if (request.formContent != null)
            {
                var json = JsonConvert.SerializeObject(request.formContent);
                hash += $":{Encoder.ComputeHash(json)}";
            }
            return hash;
        } 

        /// <summary>
        /// This converts a file Key into a RequestDto by deserializing the item stored on disk.
        /// </summary>
        /// <param name="val">serialized value of file</param>
        internal static RequestDto DeserializeCacheItem(string val)
        {
            // split the key at the first delimeter.
            string[] keyValues = val.Split(new[] {DynamicCaching.Delimiter}, 2, StringSplitOptions.None);

            // return the second split which is the value.
            return JsonConvert.DeserializeObject<RequestDto>(keyValues[1]);

        }
        
        /// <summary>
        /// Returns the request hash stored in front of a serialized cache item.
        /// </summary>
        /// <param name="val">serialized value of file</param>
        internal static string GetRequestHash(string val)
        {
            // split the key at the first delimeter.
            string[] keyValues = val.Split(new []{DynamicCaching.Delimiter }, 2, StringSplitOptions.None);

            // return the first split which is the hash.
            return keyValues[0];
            
        }
        
        internal string Serialize()
        {
            // Format is hash, delimiter, JSON, which the two readers above split apart at the
            // first delimiter.
            return Hash(this) + DynamicCaching.Delimiter + JsonConvert.SerializeObject(new RequestDto
            {
                Metadata = MetaData,
                Url2 = Url,
                Content = formContent,
                Method2 = Method,
                ActionName = Action.Method.Name
            });
        }

        internal string GetHost()
        {
            // The parsed Uri is cached on first use; changing Url afterwards does not update the
            // host, and a relative or malformed Url throws here.
            if (_uri == null)
            {
                _uri = new Uri(Url);
            }
            return _uri.Host;
        }

        internal class RequestDto
        {
            public MetaData Metadata;
            public string Url2;
            public string Method2;
            public FormUrlEncodedContent Content;
            public string ActionName;
        }

    }
}
