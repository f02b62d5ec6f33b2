/// <summary>
/// Session state carried from scene to scene.
/// </summary>
public class MgrData {
    public LandState landState = LandState.Waste;
    public WheaterType wheater = WheaterType.Sun;
    public string SceneName;
    public string SeedName;
    public string ToolName;

    /// <summary>
    /// Nothing sets it: the plane prefab is always this one.
    /// </summary>
    public string PlaneName = "ExPlane";

    /// <summary>
    /// SceneData's store for the four fields: land states (0-3), seed names (4-7), land names
    /// (8-11). Kept here so it lives as long as the session.
    /// </summary>
    internal readonly string[] Fields = {
        "Waste", "Waste", "Waste", "Waste", "", "", "", "", "", "", "", ""
    };
}
