/*
 * Entity for one composition entry of a product, with name, value and status as text, plus the
 * product code and a navigation back to the Product.
 */
namespace MileRo.Data.Models
{
    using SQLite;

    [Table("ProductDetails")]
    public class ProductDetails
    {
        [PrimaryKey]
        [NotNull]
        [AutoIncrement]
        public int Id { get; set; }

        [NotNull]
        public string ProductCode { get; set; }

        public string CompositionName { get; set; }

        public string CompositionValue { get; set; }

        public string CompositionStatus { get; set; }

        /*
         * Navigation properties
         */

        public virtual Product Product { get; set; }
    }
}
