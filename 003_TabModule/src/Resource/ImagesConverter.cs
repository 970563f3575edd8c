using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace TabModule.Resource
{
    /// <summary>Turns a resource bitmap into an image source the WPF controls show.</summary>
    public static class ImagesConverter
    {
        public static ImageSource BitmapSourceFromImage(System.Drawing.Bitmap image)
        {
            var stream = new MemoryStream();
            image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
            stream.Position = 0;
            return BitmapFrame.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
        }
    }
}
