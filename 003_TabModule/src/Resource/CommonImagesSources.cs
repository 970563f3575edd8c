/*
 * Turns the bitmaps held in the CommonImages resource class into WPF ImageSource values: each
 * getter reads one named bitmap from CommonImages and passes it to
 * ImagesConverter.BitmapSourceFromImage. Nothing is cached here, so every property read repeats
 * both the resource lookup and the conversion.
 */
using System.Windows;
using System.Windows.Media;

namespace TabModule.Resource
{
    public class CommonImagesSources
    {
        /// <summary>
        /// The lookup behind each getter uses whatever CommonImages.Culture holds at the moment of
        /// the read, so setting that culture first can change which bitmap comes back.
        /// </summary>
        public static ImageSource image_logo_32 { get { return ImagesConverter.BitmapSourceFromImage(CommonImages.NorvaRo_logo_32); } }
        public static ImageSource image_IcoPile { get { return ImagesConverter.BitmapSourceFromImage(CommonImages.IcoPile_Piles); } }
        public static ImageSource image_IcoSoil { get { return ImagesConverter.BitmapSourceFromImage(CommonImages.IcoPile_Soils); } }
        public static ImageSource image_IcoResult { get { return ImagesConverter.BitmapSourceFromImage(CommonImages.IcoPile_Result); } }
        public static ImageSource image_IconReport { get { return ImagesConverter.BitmapSourceFromImage(CommonImages.IcoPile_Report); } }

        /// <summary>
        /// This group maps the ico_ resources one to one and keeps their suffixes, while the group
        /// above renames its sources.
        /// </summary>
        public static ImageSource image_typy_polaczenia { get { return ImagesConverter.BitmapSourceFromImage(CommonImages.ico_typy_polaczenia); } }
        public static ImageSource image_elementy { get { return ImagesConverter.BitmapSourceFromImage(CommonImages.ico_elementy); } }
        public static ImageSource image_laczniki { get { return ImagesConverter.BitmapSourceFromImage(CommonImages.ico_laczniki); } }
        public static ImageSource image_weryfikacja_polaczenia { get { return ImagesConverter.BitmapSourceFromImage(CommonImages.ico_weryfikacja_polaczenia); } }
        public static ImageSource image_notka_obliczeniowa { get { return ImagesConverter.BitmapSourceFromImage(CommonImages.ico_notka_obliczeniowa); } }
        public static ImageSource image_bazy_danych { get { return ImagesConverter.BitmapSourceFromImage(CommonImages.ico_bazy_danych); } }
        public static ImageSource image_konfiguracja { get { return ImagesConverter.BitmapSourceFromImage(CommonImages.ico_konfiguracja); } }
    }
}
