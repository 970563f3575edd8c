using System.Windows.Media;

namespace QuadeLio.Desktop.Resource
{
    /// <summary>The start's images (CommonImages) as image sources the windows show.</summary>
    public static class CommonImagesSources
    {
        public static ImageSource ApplicationIcon
        {
            get { return TabModule.Resource.ImagesConverter.BitmapSourceFromImage(CommonImages.ApplicationIcon_REX_Pale_16x16); }
        }
    }
}
