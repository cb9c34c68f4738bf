using System;
using System.Collections.Generic;
using System.Globalization;
using Avalonia.Data.Converters;
using Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao;
namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Converter
{
    public class SensorErroDoseVisibilityConverter : IMultiValueConverter
    {
        /// <summary>
        /// Shows the dose-error legend only when exactly two strings arrive, the first equal to the
        /// normal dose-error text and the second to the standard-deviation legend.
        /// </summary>
        public object Convert(IList<object> values, Type targetType, object parameter, CultureInfo culture)
        {
            // Verifica se há dois valores e se podem ser convertidos para string
            if (values.Count == 2 &&
                values[0] is string condicao &&
                values[1] is string tipo)
            {
                bool equalString = condicao == StringsFertil.ErroDaDoseNormal;
                bool desvioPadrao = tipo == StringsFertil.LegendaDesvioPadrao;
                // Returns a boxed bool; any missing, null or non-string value yields false.
                return equalString && desvioPadrao;
            }
            // Se a condição não for atendida, retorna falso (não visível)
            return false;
        }

        public object ConvertBack(IList<object> values, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
