using System;
using Avalonia.Data.Converters;
using Avalonia.Media;
using Solribex.Mathematics.Model.Drawing;
using Color = Solribex.Mathematics.Model.Drawing.Color;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Converter;

/// <summary>
/// Converter para cor drawing em solid color brush do avalonia
/// </summary>	
internal sealed class ConverterColorToBrush : IValueConverter
{
    /// <inheritdoc cref="IValueConverter.Convert(object?, Type, object?, System.Globalization.CultureInfo)" />
    public object Convert(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
    {
        // Only the model Color type is converted. Null or any other type falls through to the
        // fallback below.
        if (value is Color color)
        {
            // Each channel is cast straight to byte with no clamping, so components must already
            // be in 0–255.
            return new SolidColorBrush(Avalonia.Media.Color.FromArgb((byte)color.Alpha, (byte)color.Red,
                (byte)color.Green, (byte)color.Blue));
        }
        
        // Magenta matches the ConvertBack fallback, so a failed conversion looks the same in both
        // directions.
        return Brush.Parse("#FF00FF");
    }

    /// <inheritdoc cref="IValueConverter.ConvertBack(object?, Type, object?, System.Globalization.CultureInfo)" />
    public object ConvertBack(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
    {
        // Only solid brushes convert back. Gradient or other brushes get the magenta fallback.
        if (value is SolidColorBrush brush)
        {
            var color = brush.Color;
            return Color.FromArgb(color.A, color.R, color.G, color.B);
        }

        // Retorna magenta caso a conversão falhe.
        return Color.FromArgb(255, 255, 0, 255);
    }
}
