/// <summary>
/// Marks objects movable or fixed; mode results are fixed when fixResult is set.
/// </summary>
public enum CanMove
{
    yes,
    not
}
