/*
 * Product data access against the server API. Product lookups call the inherited GET helper and
 * map the returned JSON object onto a Product with a ProductDetails list. Each detail gets a
 * concentration label from OutilsHelper. Inserts and image uploads go through the inherited POST
 * helpers. Image existence is checked with a synchronous HttpWebRequest against a separate image
 * path. Every failure caught by the async methods is rethrown as a plain Exception that carries
 * only the original message.
 */
using System;
using System.Net;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using MileRo.Data.DataBase;
using MileRo.Data.Extensions;
using MileRo.Data.Helpers;
using MileRo.Data.Models;
using MileRo.Data.Models.Args;
using MileRo.Data.ServerBase;
using Newtonsoft.Json.Linq;
using Plugin.Media.Abstractions;

namespace MileRo.Data.DataBase.ServerBase
{
    public class ProductRepository : BaseAPIRepository, IProductServerRepository
    {
        public ProductRepository() : base(Constantes.DataConstant.constUrlRacineProduct)
        {
        }

        public async Task<Product> GetProductInfoByCodeAsync(string productCode)
        {
            Product resultProduct = new Product();

            // The lookup suffix is the constant with the product code appended directly, with
            // nothing added in between.
            string param = Constantes.DataConstant.APIProductFct.APIGet.constProductByCode + productCode;

            try
            {
                // A null result (failed status or empty body) skips all mapping, so the caller
                // gets a new, empty Product rather than null.
                var result = await GetJObjectResponseAsync(param);
                if (result != null)
                {
                    string resultStr = string.Empty;

                    resultStr = Convert.ToString(result["barCode"]);
                    resultProduct.ProductCode = !string.IsNullOrEmpty(resultStr) ? resultStr : string.Empty;

                    resultStr = Convert.ToString(result["name"]);
                    // The name is first cut to 30 characters and then stripped of punctuation, so
                    // the result can be shorter than 30. For example, "Coca-Cola" becomes
                    // "CocaCola".
                    resultProduct.ProductName = (string.IsNullOrEmpty(resultStr)) ? Constantes.ViewConstant.titleInconnu : resultStr.NormalizeTitle().CleaningString();

                    resultStr = Convert.ToString(result["imageFace"] ?? Constantes.ViewConstant.imageInconnue);
                    resultProduct.ProductImage = resultStr ?? Constantes.ViewConstant.imageInconnue;

                    resultProduct.ProductState = Convert.ToString(result["state"] ?? Constantes.ViewConstant.unknown).ToUpper();
                    resultProduct.ProductScore = Convert.ToString(result["score"] ?? Constantes.ViewConstant.unknown).ToUpper();

                    var jarray = result["productDetails"];

                    // If the JSON has no "productDetails" key, jarray is null and Count() throws.
                    // The catch below turns that into a plain Exception. When the array is empty,
                    // ProductDetails is left at whatever Product sets by default.
                    if (jarray.Count() > 0)
                    {
                        OutilsHelper helper = new OutilsHelper();
                        resultProduct.ProductDetails = new List<ProductDetails>();

                        foreach (var item in jarray)
                        {
                            // Entries missing a quantity or a name are skipped silently.
                            if (!string.IsNullOrEmpty(item["quantity"]?.ToString()))
                            {
                                if (!string.IsNullOrEmpty(item["name"]?.ToString()))
                                {
                                    // TryParse uses the current culture, so "12.5" may fail to
                                    // parse on a comma-decimal locale. In that case the status is
                                    // left empty while the raw quantity text is still stored.
                                    bool isDouble = double.TryParse(item["quantity"].ToString(), out double value);
                                    resultProduct.ProductDetails.Add(new ProductDetails
                                    {
                                        ProductCode = productCode,
                                        CompositionName = item["name"].ToString(),
                                        CompositionValue = item["quantity"].ToString(),
                                        CompositionStatus = (!isDouble) ? string.Empty : helper.GetConcentration(item["name"].ToString(), value).DescriptionEnum() ?? string.Empty
                                    });
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Rethrowing as a new Exception drops the original type and stack trace. Callers
                // only see the message.
                throw new Exception(e.Message);
            }

            return resultProduct;
        }

        public async Task<bool> InsertServerProductAsync(ProductInfArgs productGlobal)
        {
            var param = Constantes.DataConstant.APIProductFct.APIPost.constDeportProduct;

            try
            {
                var response = await PostJsonElementAsync(productGlobal, param);

                // Only status 200 counts as success. Other 2xx codes, error codes and a null
                // response (null productGlobal) all return false.
                if (response?.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    await response.Content.ReadAsStringAsync();
                    
                    return true;
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }

            return false;
        }

        public bool IsServerImageExiste(string nameImage)
        {
            bool isExiste = false;
            String result = string.Empty;
            // The image URL is the image base path with the name appended directly.
            var request = (HttpWebRequest)WebRequest.Create(Constantes.DataConstant.constPathImage + nameImage);
            request.Method = "GET";
            try
            {
                // For 4xx and 5xx statuses, GetResponse throws WebException. The catch then leaves
                // result empty, so any failure ends as false.
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    result = response.StatusCode.ToString();
                }
            }
            catch (Exception)
            {
                isExiste = false;
            }
            
            // Only HttpStatusCode.OK, whose name lowercases to "ok", marks the image as present.
            if (result.ToLower().Equals("ok"))
            {
                isExiste = true;
            }

            return isExiste;
        }
        public async Task<bool> IsServerProductExistAsync(string productCode)
        {
            return false;
        }

        public async Task<bool> UploadServerProductImagesAsync(List<ProductImgArgs> prdImgArgs)
        {
            bool resp = false;

            try
            {
                // Files are uploaded one request at a time, each as a multipart part named "file"
                // carrying the file's own name. Reading MediaFile.Path and File.OpenRead can
                // throw, and that ends the whole batch through the catch below.
                foreach (ProductImgArgs item in prdImgArgs)
                {
                    var filePath = item.MediaFile.Path;

                    using (HttpClient client = new HttpClient())
                    {
                        using (var content = new MultipartFormDataContent())
                        {
                            using (var fs = File.OpenRead(filePath))
                            {
                                using (var fileContent = new StreamContent(fs))
                                {
                                    content.Add(fileContent, "file", Path.GetFileName(filePath));

                                    resp = false;
                                    if ((await PostFileElementAsync(content, "UploadImage")).IsSuccessStatusCode)
                                    {
                                        resp = true;
                                    }
                                    else
                                    {
                                        // The first failed upload stops the loop and returns
                                        // false. Files already sent stay uploaded.
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

            // True only if every file succeeded. An empty list returns false because resp starts
            // as false.
            return resp;
        }
    }
}
