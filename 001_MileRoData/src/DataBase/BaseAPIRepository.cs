/*
 * Thin HTTP helpers that repositories derive from to talk to a JSON web API. Every request URL is
 * the shared API base path, then the root segment passed in by the subclass constructor, then an
 * optional per-call suffix. Each method creates and disposes its own HttpClient, so calls share no
 * connection state. The GET helpers return parsed JSON or null. The write helpers return the raw
 * response, or null when there was nothing to send.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MileRo.Data.DataBase
{
    public class BaseAPIRepository
    {
        /// <summary>
        /// Base path read from constants. It comes first in every request URL.
        /// </summary>
        readonly string _pathAPI;
        /// <summary>
        /// Root segment supplied by the derived repository. It is placed between the base path and
        /// the per-call suffix.
        /// </summary>
        readonly string _racineAPI;

        public BaseAPIRepository(string racine)
        {
            _racineAPI = racine;
            _pathAPI = Constantes.DataConstant.constPathApi;
        }

        /// <summary>
        /// Builds the URL by plain concatenation, so any separators must already be in the
        /// constants or in param. It returns null for a non-success status or an empty body. A body
        /// that is not a JSON object makes JObject.Parse throw.
        /// </summary>
        protected async Task<JObject> GetJObjectResponseAsync(string param = "")
        {
            using (HttpClient client = new HttpClient())
            {
                Uri uri = new Uri(_pathAPI + _racineAPI + param);
                var response = await client.GetAsync(uri);

                if (response.IsSuccessStatusCode)
                {
                    string strJSon = await response.Content.ReadAsStringAsync();
                    if (!string.IsNullOrEmpty(strJSon))
                    {
                        return JObject.Parse(strJSon);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Same flow as GetJObjectResponseAsync, but the body must be a JSON array.
        /// </summary>
        protected async Task<JArray> GetJArrayResponseAsync(string param = "")
        {
            using (HttpClient client = new HttpClient())
            {
                Uri uri = new Uri(_pathAPI + _racineAPI + param);
                var response = await client.GetAsync(uri);

                if (response.IsSuccessStatusCode)
                {
                    string strJSon = await response.Content.ReadAsStringAsync();
                    if (!string.IsNullOrEmpty(strJSon))
                    {
                        return JArray.Parse(strJSon);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// A null jsonData sends nothing and returns null, so callers must null-check the result
        /// before reading StatusCode. The object is serialized with Json.NET and sent as UTF-8
        /// application/json.
        /// </summary>
        protected async Task<HttpResponseMessage> PostJsonElementAsync(object jsonData, string urlParam = "")
        {
            HttpResponseMessage response = null;

            if (jsonData != null)
            {
                using (HttpClient client = new HttpClient())
                {
                    Uri uri = new Uri(_pathAPI + _racineAPI + urlParam);
                    var content = new StringContent(JsonConvert.SerializeObject(jsonData), Encoding.UTF8, "application/json");
                    response = await client.PostAsync(uri, content).ConfigureAwait(false);
                }
            }

            return response;
        }

        /// <summary>
        /// Unlike the other helpers, this one joins the URL parts with Path.Combine rather than
        /// plain concatenation. The multipart content is owned and disposed by the caller.
        /// </summary>
        protected async Task<HttpResponseMessage> PostFileElementAsync(MultipartFormDataContent contentFiles, string urlParam = "")
        {
            HttpResponseMessage response = null;

            if (contentFiles != null)
            {
                using (HttpClient client = new HttpClient())
                {
                    var uri = new Uri(Path.Combine(_pathAPI, _racineAPI, urlParam));
                    response = await client.PostAsync(uri, contentFiles);
                }
            }

            return response;
        }

        /// <summary>
        /// Same contract as PostJsonElementAsync, but sends a PUT.
        /// </summary>
        protected async Task<HttpResponseMessage> PutJsonElementAsync(object jsonData, string urlParam = "")
        {
            HttpResponseMessage response = null;

            if (jsonData != null)
            {
                using (HttpClient client = new HttpClient())
                {
                    Uri uri = new Uri(_pathAPI + _racineAPI + urlParam);
                    var content = new StringContent(JsonConvert.SerializeObject(jsonData), Encoding.UTF8, "application/json");
                    response = await client.PutAsync(uri, content).ConfigureAwait(false);
                }
            }

            return response;
        }

        /// <summary>
        /// An empty param returns null without any request, so this never issues a DELETE on the
        /// bare root URL.
        /// </summary>
        protected async Task<HttpResponseMessage> DeleteElementAsync(string param = "")
        {
            HttpResponseMessage response = null;

            if (!string.IsNullOrEmpty(param))
            {
                using (HttpClient client = new HttpClient())
                {
                    Uri uri = new Uri(_pathAPI + _racineAPI + param);
                    response = await client.DeleteAsync(uri);
                }
            }

            return response;
        }
    }
}
