// Stand-in: the maker's generic view bases. A screen holds its view model (which is also its
// DataContext), the parameter it was opened with, and a result for whoever opened it.
namespace Solribex.Apresentacao.Avalonia.Preview;

/// <summary>What a host needs to hand a screen its view model without knowing the type.</summary>
public interface IApresentacao
{
    Type TipoModelo { get; }

    object? Modelo { get; set; }

    object? Parametro { get; set; }
}

public class UserControl<TModelo> : global::Avalonia.Controls.UserControl, IApresentacao
{
    public TModelo ModeloApresentacao
    {
        get => (TModelo)DataContext!;
        set => DataContext = value;
    }

    public object? Parametro { get; set; }

    public static readonly global::Avalonia.DirectProperty<UserControl<TModelo>, TModelo?> ModeloScopoProperty =
        global::Avalonia.AvaloniaProperty.RegisterDirect<UserControl<TModelo>, TModelo?>(nameof(ModeloScopo), c => c.ModeloScopo);

    /// <summary>The view model, for bindings that reach the screen from inside its templates.</summary>
    public TModelo? ModeloScopo => DataContext is TModelo modelo ? modelo : default;

    protected override void OnDataContextChanged(EventArgs e)
    {
        base.OnDataContextChanged(e);
        RaisePropertyChanged(ModeloScopoProperty, default, ModeloScopo);
    }

    Type IApresentacao.TipoModelo => typeof(TModelo);

    object? IApresentacao.Modelo
    {
        get => DataContext;
        set => DataContext = value;
    }
}

public class UserControl<TModelo, TParam> : UserControl<TModelo>
{
}

public class UserControl<TModelo, TParam, TRet> : UserControl<TModelo, TParam>
{
}
