using System.Windows.Input;

namespace Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao.Base;

/// <summary>A command that runs an action; the screens decide when it is enabled.</summary>
public sealed class Comando(Action<object?> executar) : ICommand
{
    public Comando(Action executar) : this(_ => executar())
    {
    }

    public event EventHandler? CanExecuteChanged
    {
        add { }
        remove { }
    }

    public bool CanExecute(object? parameter) => true;

    public void Execute(object? parameter) => executar(parameter);
}
