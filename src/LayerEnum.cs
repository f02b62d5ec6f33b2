/// <summary>
/// Layer numbers of the project.
/// </summary>
public static class LayerEnum {
    /// <summary>
    /// The tractor's layer.
    /// </summary>
    public const int Car = 8;
}
