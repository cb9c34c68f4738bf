/*
 * Turns a sensor name into the parenthesised unit text for a legend title, working in one
 * direction only.
 */
using System.Globalization;
using Avalonia.Data.Converters;
using Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Converter;

/// <summary>The unit of a work map sensor's values, for the legend's title.</summary>
public sealed class SensorToUnitConverter : IValueConverter
{
    /// <summary>
    /// Any string other than the three known sensors falls back to "(kg/ha)"; null or a non-string
    /// value gives an empty string.
    /// </summary>
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture) => value switch
    {
        string sensor when sensor == StringsFertil.Velocidade => "(km/h)",
        string sensor when sensor == StringsFertil.ErroDaDoseNormal => "(%)",
        string sensor when sensor == StringsFertil.Rpm => "(RPM)",
        string => "(kg/ha)",
        _ => "",
    };

    /// <summary>
    /// Throws, so bindings using this converter must not write values back.
    /// </summary>
    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}
