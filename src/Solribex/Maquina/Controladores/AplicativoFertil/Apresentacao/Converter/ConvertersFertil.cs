/*
 * Collects static Avalonia value converters that turn view-model values into display text,
 * booleans, brushes and bitmaps for bindings. Each converter is a FuncValueConverter built once in
 * a static initializer and shared by every binding that references it, and none of the shown
 * lambdas keeps state between calls. Most nullable inputs map to a fixed fallback such as an empty
 * string, zero, a zeroed time text or a transparent brush. Decimal numbers are formatted with the
 * invariant culture, while the date converter uses pt-BR. Priority names are compared with
 * StringsFertil constants to pick brushes, with the private HexToColor parser building the
 * background colours.
 */
using Avalonia.Data.Converters;
using Avalonia.Media.Imaging;
using Avalonia.Media;
using System;
using System.Globalization;
using System.IO;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.TimeDate;
using Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao;
using Solribex.Mathematics.Model.Dimensions.Mass;
using Solribex.Mathematics.Model.Dimensions.Area;
namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Converter
{
    public static class ConvertersFertil
    {
        /// <summary>
        /// Parses "#RRGGBB" or "#AARRGGBB" text into an Avalonia Color; within this class only
        /// PrioridadeToBackgroundConverter calls it.
        /// </summary>
        private static Color HexToColor(string hex)
        {
            // Remove a hashtag caso exista (ex: "#FF5733" -> "FF5733")
            hex = hex.TrimStart('#');

            // Define alpha padrão como 255 (opaco)
            byte alpha = 255;

            // Converte os pares de characteres para bytes usando base 16 (hexadecimal)
            // Exemplo: "FF" hex = 255 decimal
            byte r, g, b;

            // The length is checked after trimming, so "#" plus 6 digits passes; characters that
            // are not hex digits make Convert.ToByte throw FormatException.
            if (hex.Length == 6)
            {
                // Formato RRGGBB
                r = Convert.ToByte(hex.Substring(0, 2), 16);
                g = Convert.ToByte(hex.Substring(2, 2), 16);
                b = Convert.ToByte(hex.Substring(4, 2), 16);
            }
            else if (hex.Length == 8)
            {
                // Formato AARRGGBB
                alpha = Convert.ToByte(hex.Substring(0, 2), 16);
                r = Convert.ToByte(hex.Substring(2, 2), 16);
                g = Convert.ToByte(hex.Substring(4, 2), 16);
                b = Convert.ToByte(hex.Substring(6, 2), 16);
            }
            else
            {
                throw new ArgumentException("Invalid hex color format. Must be 6 or 8 characters long.");
            }

            // Retorna a cor construída a partir dos componentes
            return Color.FromArgb(alpha, r, g, b);
        }


        /// <summary>
        /// Formats as hour:minute then day/month/year in the pt-BR culture; a new CultureInfo is
        /// created on each conversion.
        /// </summary>
        public static readonly FuncValueConverter<Solribex.Mathematics.Model.TimeDate.SolribexEpochDateTime, string> DataConverter =
           // Converte um SolribexEpochDateTime (data/hora interna) para string formatada
           new FuncValueConverter<Solribex.Mathematics.Model.TimeDate.SolribexEpochDateTime, string>(
               dt => dt.ToLocalDateTime().ToString("HH:mm dd/MM/yyyy",
                   new CultureInfo("pt-BR")));

        /// <summary>
        /// Declared as bool? but only ever yields true or false.
        /// </summary>
        public static FuncValueConverter<object, bool?> ObjectIsNotNull { get; } =
            new FuncValueConverter<object, bool?>(corte => corte != null);
        public static FuncValueConverter<string, IBrush> PrioridadeToBackgroundConverter { get; } =
            new FuncValueConverter<string, IBrush>(name =>
            {

                // A null priority gets a transparent brush, as does any name matching none of the
                // five constants below.
                if (name == null)
                    return Avalonia.Media.Brushes.Transparent;

                if (name == StringsFertil.ErroPrioridade)
                {
                    // Each brush is opaque: the hex colours carry no alpha pair, so HexToColor
                    // sets alpha to 255, and the opacity argument is 1.
                    return new SolidColorBrush(HexToColor("#E20613"), 1);
                }
                if (name == StringsFertil.AlarmePrioridade)
                {
                    return new SolidColorBrush(HexToColor("#FFC140"), 1);
                }
                if (name == StringsFertil.AlertaPrioridade)
                {
                    return new SolidColorBrush(HexToColor("#FBFF00"), 1);
                }
                if (name == StringsFertil.AvisoPrioridade)
                {
                    return new SolidColorBrush(HexToColor("#529A13"), 1);
                }
                if (name == StringsFertil.InformacaoPrioridade)
                {
                    return new SolidColorBrush(HexToColor("#2491EA"), 1);
                }
                return Avalonia.Media.Brushes.Transparent;
            });
        public static FuncValueConverter<string, IBrush> PrioridadeToForegroundConverter { get; } =
           new FuncValueConverter<string, IBrush>(name =>
           {

               if (name == null)
                   return Avalonia.Media.Brushes.Transparent;

               // Only these three priorities get white text; alarm, alert and any unknown name get
               // black, while null gets transparent.
               if (name == StringsFertil.ErroPrioridade
               || name == StringsFertil.AvisoPrioridade
               || name == StringsFertil.InformacaoPrioridade)
                   return Avalonia.Media.Brushes.White;

               return Avalonia.Media.Brushes.Black;
           });
        /// <summary>
        /// Null becomes an empty string; values use invariant digits with no grouping.
        /// </summary>
        public static FuncValueConverter<int?, string> IntNullToStringConverter { get; } =
          new FuncValueConverter<int?, string>(num => num?.ToString(CultureInfo.InvariantCulture) ?? string.Empty);
        /// <summary>
        /// Rounds then pads to two decimals: 3.14159 gives "3.14" and 2 gives "2.00"; null gives an
        /// empty string.
        /// </summary>
        public static FuncValueConverter<float?, string> FloatNullToStringConverter { get; } =
          new FuncValueConverter<float?, string>(num => !num.HasValue ? string.Empty : MathF.Round(num.Value, 2).ToString("F2", CultureInfo.InvariantCulture));
        /// <summary>
        /// Rounds to two decimals but keeps no trailing zeros: 2.5 gives "2.5" and 3.0 gives "3",
        /// always with a dot separator.
        /// </summary>
        public static FuncValueConverter<float, string> FloatToStringConverter { get; } =
          new FuncValueConverter<float, string>(num => MathF.Round(num, 2).ToString(CultureInfo.InvariantCulture));
        /// <summary>
        /// Exact comparison with zero: a value such as 0.0001 yields false here and true in
        /// FloatToBoolUnequalConverter.
        /// </summary>
        public static FuncValueConverter<float, bool> FloatToBoolEqualConverter { get; } =
           new FuncValueConverter<float, bool>(num => num == 0);
        public static FuncValueConverter<float, bool> FloatToBoolUnequalConverter { get; } =
          new FuncValueConverter<float, bool>(num => num != 0);
        public static FuncValueConverter<float?, string> HactarPorHoraConverter { get; } =
         new FuncValueConverter<float?, string>(num =>
         {
             // A null rate shows "0 ha/h" without the two decimals used for real values.
             if (num.HasValue)
             {
                 // Multiplying by 1000 and dividing by 10000 scales by one tenth: 25 gives "2.50
                 // ha/h".
                 string final = (num.Value * 1000 / 10000).ToString("F2", CultureInfo.InvariantCulture) + " ha/h";
                 return final;
             }
             else
                 return 0.ToString() + " ha/h";
         });

        public static FuncValueConverter<Hectare?, string> HactarConverter { get; } =
        new FuncValueConverter<Hectare?, string>(num =>
        {
            // A null area shows "0 ha"; otherwise the wrapped Value prints with two decimals, so
            // 12.5 gives "12.50 ha".
            if (num != null)
            {
                string final = num.Value.Value.ToString("F2", CultureInfo.InvariantCulture) + " ha";
                return final;
            }
            else
                return 0.ToString() + " ha";
        });


        public static FuncValueConverter<byte[], Bitmap> MemoryStreamToBitmapConverter { get; } =
        new FuncValueConverter<byte[], Bitmap>(data =>
        {
            // Convert a MemoryStream para Bitmap
            if (data != null)
            {
                // The stream wraps the bytes without copying and is disposed once the Bitmap has
                // been constructed and the lambda returns; null data yields a null bitmap.
                using var memoryStream = new MemoryStream(data);
                return new Bitmap(memoryStream);
            }
            else
            {
                return null;
            }
        });

        public static FuncValueConverter<KilometrePerHour?, float?> KilometerPerHourToFloatConverter { get; } =
         new FuncValueConverter<KilometrePerHour?, float?>(num =>
         {
             // A null speed yields 0 rather than null, so the target always receives a number.
             if (num != null)
             {
                 return new float?(num.Value.Value);
             }
             else
                return 0;
         });
        public static FuncValueConverter<Kilogram?, float?> KilogramToFloatConverter { get; } =
          new FuncValueConverter<Kilogram?, float?>(num =>
          {
              if (num != null)
              {
                  // The cast to int truncates toward zero before widening back to float?, so 12.7
                  // gives 12 and -3.9 gives -3; null gives 0.
                  return (int)num.Value.Value;
              }
              else
                  return 0;
          });

        public static FuncValueConverter<float?, string> SecondToHourToStringConverter { get; } =
         new FuncValueConverter<float?, string>(num =>
         {
             if (num.HasValue)
             {
                 // Worked example: 3725 seconds gives 1 hour, leaves 125, gives 2 minutes, leaves
                 // 5, and returns "01:02:05"; fractional seconds are truncated and hours above 99
                 // print with more digits.
                 var totalSegundos = num.Value;

                 // Calcular horas
                 int horas = (int)(totalSegundos / 3600);
                 totalSegundos %= 3600;

                 // Calcular minutos
                 int minutos = (int)(totalSegundos / 60);
                 totalSegundos %= 60;

                 // Segundos restantes
                 int segundos = (int)totalSegundos;

                 // Formatar com dois dígitos para horas
                 string hh = horas < 10 ? $"0{horas}" : $"{horas}";
                 string mm = minutos < 10 ? $"0{minutos}" : $"{minutos}";
                 string ss = segundos < 10 ? $"0{segundos}" : $"{segundos}";

                 return $"{hh}:{mm}:{ss}";
             }
             else
                 return "00:00:00";
         });

        /// <summary>
        /// True for any non-null value, including 0; unlike FloatToBoolEqualConverter it never
        /// looks at the number itself.
        /// </summary>
        public static FuncValueConverter<float?, bool> FloatToBoolConverter { get; } =
        new FuncValueConverter<float?, bool>(num =>
        {
            if (num != null)
            {
                return true;
            }
            else
                return false;
        });

        public static FuncValueConverter<float?, string> SecondToHourToStringNewConverter { get; } =
         new FuncValueConverter<float?, string>(num =>
         {
             // Null gives "00:00", which lacks the h and m markers of the formatted branch.
             if (num.HasValue)
             {
                 // Same hour and minute split as SecondToHourToStringConverter but drops seconds:
                 // 3725 gives "01h02m".
                 var totalSegundos = num.Value;

                 // Calcular horas
                 int horas = (int)(totalSegundos / 3600);
                 totalSegundos %= 3600;

                 // Calcular minutos
                 int minutos = (int)(totalSegundos / 60);
                 totalSegundos %= 60;

                 // Segundos restantes
                 int segundos = (int)totalSegundos;

                 // Formatar com dois dígitos para horas
                 string hh = horas < 10 ? $"0{horas}" : $"{horas}";
                 string mm = minutos < 10 ? $"0{minutos}" : $"{minutos}";
                 return hh + "h" + mm + "m";
             }
             else
                 return "00:00";
         });

        public static FuncValueConverter<System.Drawing.Color?, IBrush> ColorToIbrushConverter { get; } =
           new FuncValueConverter<System.Drawing.Color?, IBrush>(num =>
           {
               if (num != null)
               {
                   // Copies the System.Drawing components into Avalonia's (alpha, red, green,
                   // blue) constructor, keeping transparency; null yields a transparent brush.
                   return new SolidColorBrush(new Color(num.Value.A, num.Value.R, num.Value.G, num.Value.B), 1);
               }
               else
                   return Avalonia.Media.Brushes.Transparent;
           });

    }
}
