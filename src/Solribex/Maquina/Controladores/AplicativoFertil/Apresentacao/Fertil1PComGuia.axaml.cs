using Avalonia;
using Avalonia.Controls;
using Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao;

public class Fertil1PComGuia : UserControl
{
    #region Fields

    public static readonly StyledProperty<BaseFertilModeloVisao> ModeloNavegacaoProperty =
        StyledProperty<BaseFertilModeloVisao>.Register<
            Fertil1PComGuia,
            BaseFertilModeloVisao
        >(nameof(ModeloNavegacao));
    #endregion

    #region Properties

    public BaseFertilModeloVisao ModeloNavegacao
    {
        get => GetValue(ModeloNavegacaoProperty);

        set => SetValue(ModeloNavegacaoProperty, value);
    }

    #endregion
}
