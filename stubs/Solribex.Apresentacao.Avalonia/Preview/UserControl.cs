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
