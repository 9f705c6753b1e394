/*
 * Entity for one scanned product, keyed by Id, holding its code, name, score, state and image as
 * text.
 */
namespace MileRo.Data.Models
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using SQLite;

    public class Product
    {
        [PrimaryKey]
        [AutoIncrement]
        public int Id { get; set; }
        /// <summary>
        /// ProductCode is the value that ProductDetails rows also carry.
        /// </summary>
        public string ProductCode { get; set; }
        public string ProductName { get; set; }
        public string ProductScore { get; set; }
        public string ProductState { get; set; }
        public string ProductImage { get; set; }

        /*
         * JOIN
         */
        public virtual List<ProductDetails> ProductDetails { get; set; }
    }
}
