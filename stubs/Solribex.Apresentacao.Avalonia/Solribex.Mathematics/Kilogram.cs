// Stand-in: the maker's mass unit.
namespace Solribex.Mathematics.Model.Dimensions.Mass;

public readonly record struct Kilogram(float Value);
