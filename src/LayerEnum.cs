/// <summary>
/// Layer numbers of the project.
/// </summary>
public enum LayerEnum {
    /// <summary>
    /// The tractor's layer.
    /// </summary>
    Car = 8,
}
