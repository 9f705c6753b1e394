/*
 * Sends log entries to a remote HTTP endpoint as JSON. Each instance owns one HttpClient, which
 * Dispose releases.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using MileRo.Data.Constantes;
using MileRo.Data.Helpers;

namespace PriteVo.Solution.Services
{
    public class LogService : IDisposable
    {
        /// <summary>
        /// Reused for every InsertLogAsync call on this instance until Dispose is called.
        /// </summary>
        private readonly HttpClient _client;

        public LogService()
        {
            _client = new HttpClient();
        }

        public void Dispose()
        {
            _client.Dispose();
        }

        public async Task<bool> InsertLogAsync(string className, string functName, string message, TypeLog typeLog)
        {
            // The payload holds a fixed app name and source, the enum's description text as the
            // type, and the message.
            var content = new StringContent(JsonSerializer.Serialize(new
            {
                appName = DataConstant.constAPPName,
                type = EnumExtensions.DescriptionEnum(typeLog),
                source = "mobile",
                description = message
            }), Encoding.UTF8, "application/json");

            // Only the POST is guarded, so network errors become a false result instead of an
            // exception.
            try
            {
                var response = await _client.PostAsync(DataConstant.constPathApiV2, content);
                if (response.IsSuccessStatusCode)
                {
                    return true;
                }
            }
            catch (Exception)
            {
            }

            // Reached both on a non-success status and on an exception during the POST.
            return false;
        }
    }
}
