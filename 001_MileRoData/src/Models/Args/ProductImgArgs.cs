/*
 * Photo request: product code and name, a file name and the captured media file.
 */
namespace MileRo.Data.Models.Args
{
    using Plugin.Media.Abstractions;

    public class ProductImgArgs : BaseArgs
    {
        public string ProductCode { get; set; }
        public string ProductName { get; set; }
        public string NameFile { get; set; }
        public MediaFile MediaFile { get; set; }
    }
}
