/*
 * Picks one of three brushes for a float binding value by how far it lies from zero: within ±5 the
 * first, within ±10 the second, and otherwise the third, which non-float input also gets;
 * ConvertBack is unsupported.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;
using Avalonia.Media;
namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Converter;

public class ConvertFloatToColor : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            float color;

            if (value is float)
                 color = (float)value;
            else
                return Brush.Parse("#FF575D");

            // Example: 7.5 or -10 takes the second brush, while NaN fails both range checks and
            // gets the last.
            if (color >= -5 && color <= 5)
                return Brush.Parse("#76FD9E");
            else if (color >= -10 && color <= 10)
                return Brush.Parse("#ffc140");
            else
                return Brush.Parse("#FF575D");
           
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
