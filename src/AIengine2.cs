/// <summary>
/// Adds no members, so it behaves exactly as AIengine does.
/// </summary>
public class AIengine2 : AIengine {
}
