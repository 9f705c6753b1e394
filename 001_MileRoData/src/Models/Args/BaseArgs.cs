/*
 * Base request model whose TypeFunction serializes to JSON as "typeFunction".
 */
namespace MileRo.Data.Models.Args
{
    using Newtonsoft.Json;

    public class BaseArgs
    {
        [JsonProperty("typeFunction")]
        public string TypeFunction { get; set; }
    }
}
