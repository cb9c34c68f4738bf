// Stand-in: the maker's speed unit.
namespace Solribex.Mathematics.Model.Dimensions.Speed;

public readonly record struct KilometrePerHour(float Value);
