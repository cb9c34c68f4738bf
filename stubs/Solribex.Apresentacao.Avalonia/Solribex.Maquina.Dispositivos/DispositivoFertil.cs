// Stand-in for the devices (fertilizer controller and GPS): reads what they would report from a
// JSON readings file that the user names at the start (format in the README).
using System.Text.Json;
using System.Text.Json.Serialization;
using Solribex.Maquina.Mensagens.ModuloControlador.Alarmes.Dados;

namespace Solribex.Maquina.Dispositivos;

public sealed class DispositivoFertil
{
    private static readonly JsonSerializerOptions Opcoes = new(JsonSerializerDefaults.Web)
    {
        Converters = { new JsonStringEnumConverter() },
    };

    public IReadOnlyList<Alarme> Alarmes { get; init; } = [];

    /// <summary>Reads the file; a missing or malformed file throws with its reason.</summary>
    public static DispositivoFertil Carregar(string caminho) =>
        JsonSerializer.Deserialize<DispositivoFertil>(File.ReadAllText(caminho), Opcoes)
        ?? throw new InvalidDataException($"{caminho}: vazio");
}
