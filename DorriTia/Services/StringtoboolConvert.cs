/*
 * Maps between "Y"/"N" strings and booleans for Xamarin.Forms bindings, with Convert running
 * source to target and ConvertBack running target to source.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace DorriTia.Services
{
    /// <summary>
    /// Convert String(Y/N) value to boolen in Xamarn Binding
    /// </summary>
    public class StringtoboolConvert : IValueConverter
    {
        /// <summary>
        /// Only the exact, case-sensitive string "Y" yields true; null, "N", "y" or any other value
        /// yields false.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) return false; else
            {
                if (value.ToString() == "Y") return true; else
                {
                    if (value.ToString() == "N") return false; else return false;
                }

            }

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a bool: false becomes "N" and true becomes "Y", so both round-trip
            // through Convert.
            if ((bool)value == false) return "N"; else return "Y";

        }

        public StringtoboolConvert()
        {
        }
    }
}
