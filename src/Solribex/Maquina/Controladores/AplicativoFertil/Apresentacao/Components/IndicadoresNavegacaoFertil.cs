/*
 * Displays up to five indicator slots, each made of a name, a value and a unit string, all held as
 * Avalonia styled properties so styles and bindings can set them. VisibleColumns holds a column
 * count that is recomputed from the five names whenever any one of them changes. The static
 * constructor installs the class handlers that trigger this recount. Values and units never enter
 * the count, so a slot with a value but no name is not counted.
 */
using System.Linq;
using Avalonia;
using Avalonia.Controls.Primitives;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao.Components;

public class IndicadoresNavegacaoFertil : TemplatedControl
{
    #region Nome Properties
    /// <summary>
    /// Name slots. A null or empty name marks its slot as unused when VisibleColumns is counted.
    /// </summary>
    public static readonly StyledProperty<string> Nome1Property =
        AvaloniaProperty.Register<IndicadoresNavegacaoFertil, string>(nameof(Nome1));

    public static readonly StyledProperty<string> Nome2Property =
        AvaloniaProperty.Register<IndicadoresNavegacaoFertil, string>(nameof(Nome2));

    public static readonly StyledProperty<string> Nome3Property =
        AvaloniaProperty.Register<IndicadoresNavegacaoFertil, string>(nameof(Nome3));

    public static readonly StyledProperty<string> Nome4Property =
        AvaloniaProperty.Register<IndicadoresNavegacaoFertil, string>(nameof(Nome4));

    public static readonly StyledProperty<string> Nome5Property =
        AvaloniaProperty.Register<IndicadoresNavegacaoFertil, string>(nameof(Nome5));
    #endregion

    #region Valor Properties
    /// <summary>
    /// Value text for each slot. It is only stored here and has no effect on VisibleColumns.
    /// </summary>
    public static readonly StyledProperty<string> Valor1Property =
        AvaloniaProperty.Register<IndicadoresNavegacaoFertil, string>(nameof(Valor1));

    public static readonly StyledProperty<string> Valor2Property =
        AvaloniaProperty.Register<IndicadoresNavegacaoFertil, string>(nameof(Valor2));

    public static readonly StyledProperty<string> Valor3Property =
        AvaloniaProperty.Register<IndicadoresNavegacaoFertil, string>(nameof(Valor3));

    public static readonly StyledProperty<string> Valor4Property =
        AvaloniaProperty.Register<IndicadoresNavegacaoFertil, string>(nameof(Valor4));

    public static readonly StyledProperty<string> Valor5Property =
        AvaloniaProperty.Register<IndicadoresNavegacaoFertil, string>(nameof(Valor5));
    #endregion

    #region Unit Properties
    /// <summary>
    /// Unit text for each slot. Like the values, it is not counted.
    /// </summary>
    public static readonly StyledProperty<string> Unit1Property =
        AvaloniaProperty.Register<IndicadoresNavegacaoFertil, string>(nameof(Unit1));

    public static readonly StyledProperty<string> Unit2Property =
        AvaloniaProperty.Register<IndicadoresNavegacaoFertil, string>(nameof(Unit2));

    public static readonly StyledProperty<string> Unit3Property =
        AvaloniaProperty.Register<IndicadoresNavegacaoFertil, string>(nameof(Unit3));

    public static readonly StyledProperty<string> Unit4Property =
        AvaloniaProperty.Register<IndicadoresNavegacaoFertil, string>(nameof(Unit4));

    public static readonly StyledProperty<string> Unit5Property =
        AvaloniaProperty.Register<IndicadoresNavegacaoFertil, string>(nameof(Unit5));
    #endregion

    /// <summary>
    /// The default is 5, and it holds until a name first changes, even though all five names start
    /// out null.
    /// </summary>
    public static readonly StyledProperty<int> VisibleColumnsProperty =
        AvaloniaProperty.Register<IndicadoresNavegacaoFertil, int>(nameof(VisibleColumns), 5);

    /// <summary>
    /// The CLR setter is private, so outside code reads the count through this property while
    /// UpdateVisibleColumns writes it.
    /// </summary>
    public int VisibleColumns
    {
        get => GetValue(VisibleColumnsProperty);
        private set => SetValue(VisibleColumnsProperty, value);
    }

    /// <summary>
    /// Runs once for the type. Each handler fires for any instance whose Nome1 to Nome5 value
    /// changes, so every instance keeps its count in step without per-instance subscriptions.
    /// </summary>
    static IndicadoresNavegacaoFertil()
    {
        Nome1Property.Changed.AddClassHandler<IndicadoresNavegacaoFertil>((c, _) => c.UpdateVisibleColumns());
        Nome2Property.Changed.AddClassHandler<IndicadoresNavegacaoFertil>((c, _) => c.UpdateVisibleColumns());
        Nome3Property.Changed.AddClassHandler<IndicadoresNavegacaoFertil>((c, _) => c.UpdateVisibleColumns());
        Nome4Property.Changed.AddClassHandler<IndicadoresNavegacaoFertil>((c, _) => c.UpdateVisibleColumns());
        Nome5Property.Changed.AddClassHandler<IndicadoresNavegacaoFertil>((c, _) => c.UpdateVisibleColumns());
    }

    /// <summary>
    /// Counts names by presence, not by position. With only Nome1 = "A" and Nome3 = "B" set and the
    /// rest null or empty, the result is 2, not 3, so it does not tell which slots are filled.
    /// </summary>
    private void UpdateVisibleColumns()
    {
        // A whitespace-only name counts as present, since only null and empty strings are
        // rejected.
        VisibleColumns = new[] { Nome1, Nome2, Nome3, Nome4, Nome5 }
            .Count(n => !string.IsNullOrEmpty(n));
    }

    #region Nome Properties
    /// <summary>
    /// Each name setter leads to UpdateVisibleColumns through the class handlers registered in the
    /// static constructor.
    /// </summary>
    public string Nome1
    {
        get => GetValue(Nome1Property);
        set => SetValue(Nome1Property, value);
    }

    public string Nome2
    {
        get => GetValue(Nome2Property);
        set => SetValue(Nome2Property, value);
    }

    public string Nome3
    {
        get => GetValue(Nome3Property);
        set => SetValue(Nome3Property, value);
    }

    public string Nome4
    {
        get => GetValue(Nome4Property);
        set => SetValue(Nome4Property, value);
    }

    public string Nome5
    {
        get => GetValue(Nome5Property);
        set => SetValue(Nome5Property, value);
    }
    #endregion

    #region Valor Properties
    /// <summary>
    /// Setting a value or a unit never triggers a recount. Only the Nome properties are watched.
    /// </summary>
    public string Valor1
    {
        get => GetValue(Valor1Property);
        set => SetValue(Valor1Property, value);
    }

    public string Valor2
    {
        get => GetValue(Valor2Property);
        set => SetValue(Valor2Property, value);
    }

    public string Valor3
    {
        get => GetValue(Valor3Property);
        set => SetValue(Valor3Property, value);
    }

    public string Valor4
    {
        get => GetValue(Valor4Property);
        set => SetValue(Valor4Property, value);
    }

    public string Valor5
    {
        get => GetValue(Valor5Property);
        set => SetValue(Valor5Property, value);
    }
    #endregion

    #region Unit Properties
    public string Unit1
    {
        get => GetValue(Unit1Property);
        set => SetValue(Unit1Property, value);
    }

    public string Unit2
    {
        get => GetValue(Unit2Property);
        set => SetValue(Unit2Property, value);
    }

    public string Unit3
    {
        get => GetValue(Unit3Property);
        set => SetValue(Unit3Property, value);
    }

    public string Unit4
    {
        get => GetValue(Unit4Property);
        set => SetValue(Unit4Property, value);
    }

    public string Unit5
    {
        get => GetValue(Unit5Property);
        set => SetValue(Unit5Property, value);
    }
    #endregion
}
