/*
 * Maps a bool to one of two image sources chosen by name. Each name setter converts its name
 * through the shared StringToImageSourceConverter right away and caches the resulting ImageSource.
 * Convert then only picks a cached source, so no name-to-image conversion happens per binding
 * update.
 */
using Solribex.Presentation.View.Layout.XamarinForms.Converters;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Georeferencing.Conversor
{
    public class BooleanToImageSourceConverter : IValueConverter
    {
        /// <summary>
        /// Created in the constructor, so it exists before XAML assigns either name property,
        /// because the constructor runs before the property setters.
        /// </summary>
        private readonly StringToImageSourceConverter converter;

        private string imageNameWhenTrue;
        private string imageNameWhenFalse;
        private ImageSource imageSourceWhenTrue;
        private ImageSource imageSourceWhenFalse;

        public BooleanToImageSourceConverter()
        {
            converter = new StringToImageSourceConverter();
        }

        public string ImageNameWhenTrue
        {
            get => imageNameWhenTrue;
            set
            {
                imageNameWhenTrue = value;
                // The source is built once, when the name is set; a name that is never assigned
                // leaves its cached source null.
                imageSourceWhenTrue = (ImageSource)converter.Convert(value, typeof(ImageSource), null, null);
            }
        }

        public string ImageNameWhenFalse
        {
            get => imageNameWhenFalse;
            set
            {
                imageNameWhenFalse = value;
                imageSourceWhenFalse = (ImageSource)converter.Convert(value, typeof(ImageSource), null, null);
            }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-bool value, another target type, or an unassigned name for the chosen branch
            // all make the binding receive null.
            if (targetType == typeof(ImageSource) && value is bool)
                return (bool)value ? imageSourceWhenTrue : imageSourceWhenFalse;

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
