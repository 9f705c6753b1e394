/*
 * Lets the user pick two photos, enter a barcode and a product name, and submit a new product.
 * Each photo goes through GetImageByte, which returns the file path for the preview and resized
 * JPEG bytes kept in _elmMediaByte1 and _elmMediaByte2. SendPicNewProductCommand first checks the
 * text fields, then checks both images. It writes the bytes to cache files, uploads them, and only
 * then inserts the product record through DataStore. The owning view must assign the two Action
 * fields, because the commands call them to close this view or to open the review view.
 */
using Acr.UserDialogs;
using Plugin.Media;
using Plugin.Media.Abstractions;
using SkiaSharp;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using MileRo.Data.Models.Args;

namespace PriteVo.Solution.ViewModel
{
    public class AddProductViewModel : BaseViewModel
    {
        /// <summary>
        /// Invoked by SendPicNewProductCommand only after both the upload and the insert succeed.
        /// If it is still null, the call throws and that command's catch block shows the error in a
        /// toast.
        /// </summary>
        public System.Action CloseAddProductViewAction;
        /// <summary>
        /// Invoked by AddReviewProductCommand. If it is unassigned, the call throws and that
        /// command's catch block swallows the exception.
        /// </summary>
        public System.Action OpenAddReviewProductViewAction;

        public AddProductViewModel()
        {
        }

        /// <summary>
        /// Holds an ImageSource built from the picked file's path. LoadImageOneCommand and
        /// SendPicNewProductCommand treat a non-null value as meaning image one is chosen.
        /// </summary>
        public ImageSource EntryImage1
        {
            get => _entryImage1;
            set
            {
                _entryImage1 = value;
                NotifyPropertyChanged(nameof(EntryImage1));
            }
        }       

        /// <summary>
        /// Holds the second picked file's path as a plain string. Null or empty means no second
        /// image, which is what SendPicNewProductCommand tests.
        /// </summary>
        public string EntryImage2
        {
            get => _entryImage2;
            set
            {
                _entryImage2 = value;
                NotifyPropertyChanged(nameof(EntryImage2));
            }
        }

        public string ProductCode
        {
            get => _productCode;
            set
            {
                _productCode = value;
                NotifyPropertyChanged(nameof(ProductCode));
            }
        }

        public string ProductName
        {
            get => _productName;
            set
            {
                _productName = value;
                NotifyPropertyChanged(nameof(ProductName));
            }
        }

        /// <summary>
        /// Read with ToString by SendPicNewProductCommand. Null or empty text is sent as an empty
        /// review.
        /// </summary>
        public StringBuilder ProductReview { get; set; }

        #region Command

        /// <summary>
        /// Each read of a command property builds a new Command instance. Deleting clears only the
        /// preview; the stored bytes stay until the next pick overwrites them.
        /// </summary>
        public ICommand DeleteImageOneCommand
        {
            get => new Command(() =>
            {
                EntryImage1 = null;
            });
        }

        public ICommand LoadImageOneCommand
        {
            get => new Command(async () =>
            {
                // A photo is picked only while slot one is empty, so replacing it requires running
                // DeleteImageOneCommand first.
                if (EntryImage1 == null)
                {
                    Tuple<string, byte[]> result = await GetImageByte();

                    if (result != null)
                    {
                        // The preview shows the original file, while the bytes kept for upload are
                        // the resized 350x350 JPEG.
                        EntryImage1 = ImageSource.FromFile(result.Item1);
                        _elmMediaByte1 = result.Item2;
                    }
                }
            });
        }

        public ICommand DeleteImageTwoCommand
        {
            get => new Command(() =>
            {
                EntryImage2 = null;
            });
        }

        public ICommand LoadImageTwoCommand
        {
            get => new Command(async () =>
            {
                // Unlike slot one, slot two is picked again even when it is already filled,
                // replacing both the path and the bytes.
                Tuple<string, byte[]> result = await GetImageByte();

                if (result != null)
                {
                    EntryImage2 = result.Item1;
                    _elmMediaByte2 = result.Item2;
                }
            });
        }

        public ICommand AddReviewProductCommand
        {
            get => new Command(async () =>
            {
                try
                {
                    OpenAddReviewProductViewAction();
                }
                catch (Exception)
                {
                }
            });
        }

        public ICommand SendPicNewProductCommand
        {
            get => new Command(async () =>
             {
                 try
                 {
                     // Validation runs in a fixed order: barcode and name first, then both images.
                     // Each failure shows its own toast and sends nothing.
                     if (!string.IsNullOrEmpty(ProductCode) && !string.IsNullOrEmpty(ProductName))
                     {
                         if ((EntryImage1 != null) && !string.IsNullOrEmpty(EntryImage2))
                         {
                             // One GUID prefixes both file names so the pair stays linked. For
                             // example, code 123 gives "<guid>_FACE_123.jpg" and
                             // "<guid>_PILE_123.jpg", the same names stored in the product record
                             // below.
                             Guid guid = Guid.NewGuid();
                             string imageFace = $"{guid.ToString()}_FACE_{ProductCode}.jpg";
                             string imagePile = $"{guid.ToString()}_PILE_{ProductCode}.jpg";
                             string cheminTemporaire1 = Path.Combine(FileSystem.CacheDirectory, imageFace);
                             string cheminTemporaire2 = Path.Combine(FileSystem.CacheDirectory, imagePile);

                             // The bytes are written to the app cache so each MediaFile can reopen
                             // them as a read stream during upload.
                             File.WriteAllBytes(cheminTemporaire1, _elmMediaByte1);
                             File.WriteAllBytes(cheminTemporaire2, _elmMediaByte2);

                             MediaFile mediaFile1 = new(cheminTemporaire1, () => File.OpenRead(cheminTemporaire1));
                             MediaFile mediaFile2 = new(cheminTemporaire2, () => File.OpenRead(cheminTemporaire2));

                             // The product record is inserted only after the upload reports true,
                             // so the image names it stores refer to files that were already sent.
                             if (await DataStore.ProductsServerReposiroty.UploadServerProductImagesAsync(new List<ProductImgArgs> { new() { MediaFile = mediaFile1, NameFile = imageFace }, new() { MediaFile = mediaFile2, NameFile = imagePile } }))
                             {
                                 if (await DataStore.ProductsServerReposiroty.InsertServerProductAsync(new ProductInfArgs
                                 {
                                     BarCode = ProductCode,
                                     Name = ProductName,
                                     ImageNamePile = imagePile,
                                     ImageNameFace = imageFace,
                                     ClientReview = ProductReview?.ToString() ?? ""
                                 }))
                                 {
                                     // Resets every form field and the stored bytes, so the next
                                     // product starts from an empty form.
                                     EntryImage1 = null;
                                     EntryImage2 = ProductName = ProductCode = "";
                                     _elmMediaByte1 = _elmMediaByte2 = null;

                                     UserDialogs.Instance.Toast("Votre produit est ajouté avec succès", TimeSpan.FromSeconds(3));
                                     CloseAddProductViewAction();
                                 }
                                 else
                                 {
                                     UserDialogs.Instance.Toast("Problème connexion avec serveur", TimeSpan.FromSeconds(3));
                                 }
                             }
                             else
                             {
                                 UserDialogs.Instance.Toast("Problème connexion avec serveur", TimeSpan.FromSeconds(3));
                             }
                         }
                         else
                             UserDialogs.Instance.Toast("Ajoutez les 2 images avant de valider", TimeSpan.FromSeconds(3));
                     }
                     else
                         UserDialogs.Instance.Toast("Ajoutez le code-barre et le nom produit avant de valider", TimeSpan.FromSeconds(3));

                 }
                 catch (Exception e)
                 {
                     UserDialogs.Instance.Toast("Erreur : " + e.Message, TimeSpan.FromSeconds(3));
                 }
             });
        }

        #endregion

        private ImageSource _entryImage1;
        private byte[] _elmMediaByte1, _elmMediaByte2;
        private string _entryImage2;
        private string _productCode;
        private string _productName;

        /// <summary>
        /// Picks a gallery photo, decodes it with SkiaSharp and re-encodes it as a JPEG. Returns
        /// null on cancel, on an undecodable image or on any caught exception, so callers only need
        /// a null check.
        /// </summary>
        private async Task<Tuple<string, byte[]>> GetImageByte()
        {
            try
            {
                var photo = await MediaPicker.PickPhotoAsync(new MediaPickerOptions());

                if (photo == null)
                    return null;

                using var stream = await photo.OpenReadAsync();
                using var ms = new MemoryStream();
                await stream.CopyToAsync(ms);
                ms.Position = 0;
                var imageBytes = ms.ToArray();
                using var original = SKBitmap.Decode(imageBytes);

                if (original == null)
                    return null;
                
                // The output is exactly 350x350 whatever the source proportions, so non-square
                // photos are stretched. The result is then encoded at JPEG quality 80.
                using var resized = original.Resize(new SKImageInfo(350, 350), SKBitmapResizeMethod.Lanczos3);
                using var memoryStream = new MemoryStream();
                resized.Encode(memoryStream, SKEncodedImageFormat.Jpeg, 80);
                // Item1 is the original file path, used for the preview. Item2 is the resized
                // bytes, used for upload.
                return new Tuple<string, byte[]>(photo.FullPath, memoryStream.ToArray());
            }
            catch (FeatureNotSupportedException)
            {
                // Feature not supported on device
            }
            catch (PermissionException)
            {
                // Permissions not granted
            }
            catch (Exception)
            {
                // Other error has occurred.
            }

            return null;
        }
    }
}
