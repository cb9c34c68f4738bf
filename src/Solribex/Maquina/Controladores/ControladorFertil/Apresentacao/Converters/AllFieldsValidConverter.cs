using System.Globalization;
using Avalonia.Data.Converters;

namespace Solribex.Maquina.Controladores.ControladorFertil.Apresentacao.Converters;

/// <summary>
/// Enables a paging button: with the current page alone it says whether there is a page before it;
/// with the current page and the page count, whether there is a page after it.
/// </summary>
public sealed class AllFieldsValidConverter : IMultiValueConverter
{
    public object? Convert(IList<object?> values, Type targetType, object? parameter, CultureInfo culture) => values switch
    {
        [int atual] => atual > 1,
        [int atual, int total] => atual < total,
        _ => false,
    };
}
