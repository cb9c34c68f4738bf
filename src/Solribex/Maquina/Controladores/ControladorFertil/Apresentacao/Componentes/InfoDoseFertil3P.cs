using Avalonia.Controls;
using Avalonia.Layout;
using Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao;
using Solribex.Maquina.Controladores.ControladorFertil.ModeloApresentacao.Cadastro;

namespace Solribex.Maquina.Controladores.ControladorFertil.Apresentacao.Componentes;

/// <summary>
/// The applied dose of each product; expanded, each product's target dose, which the user edits.
/// A new target goes to the controller.
/// </summary>
public class InfoDoseFertil3P : InfoFertil
{
    private readonly StackPanel linhas = new() { Spacing = 4 };
    private readonly List<(TextBlock Real, NumericUpDown Alvo)> produtos = [];

    public InfoDoseFertil3P() => Content = linhas;

    protected virtual int QuantidadeProdutos => 3;

    protected override void Mostrar(ModeloControladorFertil modelo)
    {
        var doses = modelo.Produtos.Take(QuantidadeProdutos).ToList();
        while (produtos.Count < doses.Count)
        {
            var indice = produtos.Count;
            var real = new TextBlock { Width = 160, VerticalAlignment = VerticalAlignment.Center };
            var alvo = new NumericUpDown { Width = 150, Minimum = 0, Increment = 5, FormatString = "F1" };
            alvo.ValueChanged += (_, e) =>
            {
                if (e.NewValue is { } valor && (float)valor != ModeloControlador?.Produtos[indice].DoseAlvo)
                    ModeloControlador?.DefinirDose(indice, (float)valor);
            };
            produtos.Add((real, alvo));
            linhas.Children.Add(new StackPanel
            {
                Orientation = Orientation.Horizontal,
                Spacing = 8,
                Children = { real, new TextBlock { Text = StringsFertil.DoseAlvo, VerticalAlignment = VerticalAlignment.Center }, alvo },
            });
        }
        Header = $"{StringsFertil.Dose} (kg/ha): " + string.Join("  ", doses.Select((p, i) => $"P{i + 1} {p.DoseReal:F1}"));
        for (var i = 0; i < doses.Count; i++)
        {
            produtos[i].Real.Text = $"{StringsFertil.Produto} {i + 1} {StringsFertil.DoseReal}: {doses[i].DoseReal:F1}";
            if (!produtos[i].Alvo.IsKeyboardFocusWithin)
                produtos[i].Alvo.Value = (decimal)doses[i].DoseAlvo;
        }
    }
}

/// <summary>The dose panel of the screens with one product.</summary>
public class InfoDoseFertil1P : InfoDoseFertil3P
{
    protected override int QuantidadeProdutos => 1;
}

/// <summary>The dose panel of the screens with two products.</summary>
public class InfoDoseFertil2P : InfoDoseFertil3P
{
    protected override int QuantidadeProdutos => 2;
}
