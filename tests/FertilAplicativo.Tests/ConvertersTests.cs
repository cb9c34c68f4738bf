/*
 * Calls the module's value converters directly, outside any view. It covers priority colours,
 * number and unit formatting, dose-error colours, colour round trips, a multi-value visibility
 * rule, item taking and paging-button enabling. The invariant culture makes every decimal
 * separator in the expected strings a dot.
 */
using System.Globalization;
using Avalonia.Collections;
using Avalonia.Media;
using Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Converter;
using Solribex.Maquina.Controladores.ControladorFertil.Apresentacao.Converters;
using Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Mass;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Xunit;
using SColor = Solribex.Mathematics.Model.Drawing.Color;

namespace FertilAplicativo.Tests;

public sealed class ConvertersTests
{
    private static readonly CultureInfo C = CultureInfo.InvariantCulture;

    /// <summary>
    /// Calls a FuncValueConverter with its own output type and no parameter, and returns the raw
    /// result so brushes can be checked by reference.
    /// </summary>
    private static object? Conv<TIn, TOut>(Avalonia.Data.Converters.FuncValueConverter<TIn, TOut> c, object? v) =>
        c.Convert(v, typeof(TOut), null, C);

    [Fact]
    public void Priority_badge_colours_follow_the_priority_text()
    {
        var fundo = ConvertersFertil.PrioridadeToBackgroundConverter;
        var frente = ConvertersFertil.PrioridadeToForegroundConverter;
        Assert.Equal(Color.Parse("#E20613"), ((ISolidColorBrush)Conv(fundo, "Erro")!).Color);
        Assert.Equal(Color.Parse("#FFC140"), ((ISolidColorBrush)Conv(fundo, "Alarme")!).Color);
        Assert.Equal(Color.Parse("#2491EA"), ((ISolidColorBrush)Conv(fundo, "Informação")!).Color);
        // Unknown or null priority text gives the shared Transparent brush. The foreground
        // converter gives White for Aviso and Black for Alerta.
        Assert.Same(Brushes.Transparent, Conv(fundo, "outra"));
        Assert.Same(Brushes.White, Conv(frente, "Aviso"));
        Assert.Same(Brushes.Black, Conv(frente, "Alerta"));
        Assert.Same(Brushes.Transparent, Conv(frente, null));
    }

    [Fact]
    public void Figures_are_formatted_with_their_units()
    {
        // 3723 seconds is 1 h, 2 min and 3 s, so the long form gives 01:02:03 and the short form
        // 01h02m. Null gives zeros.
        Assert.Equal("01:02:03", Conv(ConvertersFertil.SecondToHourToStringConverter, 3723f));
        Assert.Equal("00:00:00", Conv(ConvertersFertil.SecondToHourToStringConverter, null));
        Assert.Equal("01h02m", Conv(ConvertersFertil.SecondToHourToStringNewConverter, 3723f));
        // 12.5 becomes 1.25 ha/h, a division by 10. Further down, 12.9 kg becomes 12 because the
        // fraction is dropped, and 2.346 is rounded to two decimals.
        Assert.Equal("1.25 ha/h", Conv(ConvertersFertil.HactarPorHoraConverter, 12.5f));
        Assert.Equal("3.50 ha", Conv(ConvertersFertil.HactarConverter, new Hectare(3.5)));
        Assert.Equal(8.5f, Conv(ConvertersFertil.KilometerPerHourToFloatConverter, new KilometrePerHour(8.5f)));
        Assert.Equal(12f, Conv(ConvertersFertil.KilogramToFloatConverter, new Kilogram(12.9f)));
        Assert.Equal("2.35", Conv(ConvertersFertil.FloatToStringConverter, 2.346f));
        Assert.Equal("", Conv(ConvertersFertil.FloatNullToStringConverter, null));
        Assert.Equal(true, Conv(ConvertersFertil.FloatToBoolEqualConverter, 0f));
        Assert.Equal(false, Conv(ConvertersFertil.ObjectIsNotNull, null));
    }

    [Fact]
    public void Dose_error_colour_goes_green_amber_red_with_the_deviation()
    {
        var c = new ConvertFloatToColor();
        // -5 and 10 give two different brushes and 10.5 gives a third, so 10 still falls in the
        // middle band. A double input, even 1, gets the third brush.
        Assert.Equal(Color.Parse("#76FD9E"), ((ISolidColorBrush)c.Convert(-5f, typeof(IBrush), null, C)!).Color);
        Assert.Equal(Color.Parse("#ffc140"), ((ISolidColorBrush)c.Convert(10f, typeof(IBrush), null, C)!).Color);
        Assert.Equal(Color.Parse("#FF575D"), ((ISolidColorBrush)c.Convert(10.5f, typeof(IBrush), null, C)!).Color);
        Assert.Equal(Color.Parse("#FF575D"), ((ISolidColorBrush)c.Convert(1d, typeof(IBrush), null, C)!).Color);
    }

    [Fact]
    public void Model_colour_converts_to_a_brush_and_back_with_magenta_for_anything_else()
    {
        // The brush converter is looked up by its full name in the converters' assembly, created
        // by reflection and then used through IValueConverter.
        var tipo = typeof(ConvertersFertil).Assembly.GetType("Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Converter.ConverterColorToBrush")!;
        var c = (Avalonia.Data.Converters.IValueConverter)Activator.CreateInstance(tipo)!;
        var pincel = (SolidColorBrush)c.Convert(SColor.FromArgb(255, 1, 2, 3), typeof(IBrush), null, C)!;
        Assert.Equal(Color.FromArgb(255, 1, 2, 3), pincel.Color);
        // Anything that is not a model colour becomes magenta in both directions, and converting
        // back from null gives opaque magenta.
        Assert.Equal(Colors.Magenta, ((ISolidColorBrush)c.Convert("x", typeof(IBrush), null, C)!).Color);
        Assert.Equal(SColor.FromArgb(255, 1, 2, 3), c.ConvertBack(pincel, typeof(SColor), null, C));
        Assert.Equal(SColor.FromArgb(255, 255, 0, 255), c.ConvertBack(null, typeof(SColor), null, C));
    }

    [Fact]
    public void Sensor_error_is_visible_only_for_the_normal_dose_under_the_deviation_legend()
    {
        var c = new SensorErroDoseVisibilityConverter();
        // Visible only when both values are present and are the normal-dose error and the
        // deviation legend. A single value gives false.
        Assert.Equal(true, c.Convert([StringsFertil.ErroDaDoseNormal, StringsFertil.LegendaDesvioPadrao], typeof(bool), null!, C));
        Assert.Equal(false, c.Convert([StringsFertil.ErroDaDoseNormal, "Outra"], typeof(bool), null!, C));
        Assert.Equal(false, c.Convert([StringsFertil.ErroDaDoseNormal], typeof(bool), null!, C));
    }

    [Fact]
    public void Take_items_follows_a_live_source_and_snapshots_a_plain_one()
    {
        var c = new TakeItemsConverter();
        var fonte = new AvaliaList();
        // The parameter is an item count given as a string. An observable source yields a live
        // view that shifts when an item is inserted in front, and asking again with the same
        // source and count returns that same view. A plain list yields only its first items.
        var vivo = (System.Collections.IList)c.Convert(fonte, typeof(object), "2", C)!;
        Assert.Equal([1, 2], vivo.Cast<int>());
        fonte.Insert(0, 0);
        Assert.Equal([0, 1], vivo.Cast<int>());
        Assert.Same(vivo, c.Convert(fonte, typeof(object), "2", C));
        Assert.Equal([1], ((System.Collections.IEnumerable)c.Convert(new List<int> { 1, 2 }, typeof(object), "1", C)!).Cast<int>());
    }

    private sealed class AvaliaList : AvaloniaList<int>
    {
        /// <summary>
        /// Seeds the observable source with 1, 2 and 3.
        /// </summary>
        public AvaliaList() : base([1, 2, 3])
        {
        }
    }

    [Fact]
    public void Paging_buttons_enable_only_where_the_page_can_move()
    {
        var c = new AllFieldsValidConverter();
        // With one value, the result is true only above 1. With two values, it is true only while
        // the first is below the second. An unset value gives false.
        Assert.Equal(false, c.Convert([1], typeof(bool), null, C));
        Assert.Equal(true, c.Convert([2], typeof(bool), null, C));
        Assert.Equal(true, c.Convert([2, 3], typeof(bool), null, C));
        Assert.Equal(false, c.Convert([3, 3], typeof(bool), null, C));
        Assert.Equal(false, c.Convert([Avalonia.AvaloniaProperty.UnsetValue], typeof(bool), null, C));
    }
}
