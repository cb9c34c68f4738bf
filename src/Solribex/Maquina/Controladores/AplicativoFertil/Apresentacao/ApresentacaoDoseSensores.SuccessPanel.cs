/*
 * Keeps, as a constant string, the markup of a data template for this partial control class. The
 * template draws a dark, rounded, fixed-size box holding two centred white text lines: a larger
 * bold one above a smaller regular one. Both texts are read from static members of StringsFertil
 * through x:Static.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Shapes;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.AplicativoFertil.ModeloApresentacao;
using Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao;
using Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao.Cadastro;

namespace Solribex.Maquina.Controladores.AplicativoFertil.Apresentacao;

public partial class ApresentacaoDoseSensores : UserControl<ModeloApresentacaoDoseSensores, ModeloControladorFertil, Void>
{
    /// <summary>
    /// Because the markup is a raw string, it is only checked when it is parsed, so a wrong
    /// x:Static member name fails then and not at build time. The margins stack 24 above the first
    /// line, 24 between the lines and 24 below the second, which takes 72 of the box's 257 height.
    /// </summary>
    internal const string SuccessPanelXaml =
        """
        <DataTemplate
            xmlns="https://github.com/avaloniaui"
            xmlns:x="http://schemas.microsoft.com/winfx/2006/xaml"
            xmlns:mMaquina="using:Solribex.Maquina.Embarcado.Componentes.Mensagens"
            xmlns:dataGrid="using:Avalonia.Controls"
            xmlns:x1="clr-namespace:System;assembly=System.Runtime"
            xmlns:fertil="using:Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao">
            <Border
                Width="860"
                Height="257"
                Background="#FF101010"
                CornerRadius="12,12,12,12">
                <StackPanel>
                    <TextBlock
                        Margin="0,24,0,24"
                        HorizontalAlignment="Center"
                        FontSize="38"
                        FontWeight="600"
                        Foreground="White"
                        Text="{x:Static fertil:StringsFertil.Sucesso}" />
                    <TextBlock
                        Margin="0,0,0,24"
                        HorizontalAlignment="Center"
                        FontSize="32"
                        FontWeight="400"
                        Foreground="White"
                        Text="{x:Static fertil:StringsFertil.ConfigAppSalvas}" />
                </StackPanel>
            </Border>
        </DataTemplate>
        """;
}
