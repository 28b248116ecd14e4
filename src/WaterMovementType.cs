/// <summary>
/// Integer codes for how water moves, from directional to still.
/// </summary>
public enum WaterMovementType {
    directional = 0,
    island = 1,
    flowmap = 2,
    still = 3,
}
