// Stand-in: the guidance controller's texts.
namespace Solribex.Maquina.Controladores.ControladorNavegacao.ModeloApresentacao;

public static class StringsNavegacao
{
    public static string ImportarArquivos => "Importar arquivos";

    public static string Fechar => "Fechar";

    public static string Carregar => "Carregar";

    public static string Linha => "Linha";
}
