// Stand-in: the maker's area unit.
namespace Solribex.Mathematics.Model.Dimensions.Area;

public readonly record struct Hectare(double Value);
