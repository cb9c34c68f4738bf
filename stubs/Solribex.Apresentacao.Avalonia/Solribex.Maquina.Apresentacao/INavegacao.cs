// Stand-in: the terminal shell's navigation, as the view models ask for it. The host implements it.
namespace Solribex.Maquina.Apresentacao;

public interface INavegacao
{
    /// <summary>Opens a page by name: a screen of a module, or a page that only the shell holds.</summary>
    void Abrir(string pagina, object? parametro = null);

    /// <summary>Returns to the screen that was shown before this one.</summary>
    void Voltar();

    /// <summary>Returns to the screen that opened this one, handing it this screen's result.</summary>
    void Retornar(object? resultado);
}
